/*
 * Backs a WPF dialog, exported through MEF as a new instance per import, that computes GouZaoZhu
 * layout entries for the walls of a Revit Document. InitData must run first: it stores the
 * document, refreshes layer data, selects the current layer and creates the WallSide object that
 * the active view and every layout pass share. The auto-layout command runs GetAutoLayoutInfos,
 * which pushes each wall entry through a chain of rule objects and replaces GouZaoZhuLayoutInfos
 * with the resulting column entries. It then hands control to a callback, to a Layout delegate, or
 * closes the dialog. The cancel and level-select commands close or update the dialog depending on
 * whether a layout has been confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.AutoLayoutDatas;
using System.Windows.Threading;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GouZaoZhuLayoutViewModel : NotificationObject
    {
        /// <summary>
        /// Set by MEF; InitData assigns its BeamLayer and PlankLayer and calls its InitData with
        /// the document.
        /// </summary>
        private LayoutConditionViewModel _LayoutCondition;
        [Import]
        public LayoutConditionViewModel LayoutCondition
        {
            get { return _LayoutCondition; }
            set { _LayoutCondition = value; }
        }

        /// <summary>
        /// Receives the size data and rules in Init; the add and delete rule commands edit it
        /// afterwards.
        /// </summary>
        private LayoutRuleControlViewModel _LayoutRule;
        [Import]
        public LayoutRuleControlViewModel LayoutRule
        {
            get { return _LayoutRule; }
            set { _LayoutRule = value; }
        }

        /// <summary>
        /// Supplies layer data and the current layer, and is passed to every rule object built in
        /// GetAutoLayoutInfos.
        /// </summary>
        private IBaseCommonProvider _CommonProvider;
        [Import]
        public IBaseCommonProvider CommonProvider
        {
            get { return _CommonProvider; }
            set { _CommonProvider = value; }
        }

        private IRevitModelManager _RevitModelManage;
        [Import]
        public IRevitModelManager RevitModelManager
        {
            get { return _RevitModelManage; }
            set { _RevitModelManage = value; }
        }

        /// <summary>
        /// One instance per InitData call, registered with the active view and given to each layout
        /// pass, so all passes of a session share it.
        /// </summary>
        private WallSide _WallSide;
        /// <summary>
        /// Null until InitData runs; Init and the auto-layout command both read it.
        /// </summary>
        private Document _Doc;
        private bool _IsFirst;
        /// <summary>
        /// Only the commands are built here; MEF sets the imported properties after construction,
        /// so the handlers work only once composition and InitData have run.
        /// </summary>
        public GouZaoZhuLayoutViewModel()
        {
            this.RuleExplainCommand = new DelegateCommand(this.RuleExplainCmdHandler);
            this.AutoLayoutCommand = new DelegateCommand<Window>(this.AutoLayoutCmdHandler);
            this.CancelCommand = new DelegateCommand<Window>(this.CancelCmdHandler);
            this.AddRuleCommand = new DelegateCommand(this.AddRuleCmdHandler);
            this.DeleteRuleCommand = new DelegateCommand(this.DeleteRuleCmdHandler);
            this.LevelSelectCommand = new DelegateCommand<Window>(this.LevelSelectCmdHandler);
        }

        private void Init()
        {
            // SizeDatas is assigned before LayoutRule.InitData runs with the same document.
            this.LayoutRule.SizeDatas = this.GetSizeData(this._Doc);
            this.LayoutRule.InitData(this._Doc);
        }

        /// <summary>
        /// Throws MessageBoxException when the provider reports no layers, before any dialog state
        /// is reset.
        /// </summary>
        public void InitData(Document doc, bool isSpecialFamily = false)
        {
            this._Doc = doc;

            //更新层高
            this.CommonProvider.LayerData.RefreshLayerHeight();

            // Clearing the flag before UpdateLayerData means later calls skip this refresh until
            // something sets the flag again.
            if (Global.LayerDataChanged)
            {
                Global.WorkSpaceLastProjectID = Global.LastProjectID;
                Global.LayerDataChanged = false;

                Global.UpdateLayerData(doc);
            }

            this.LayerNameList = this.CommonProvider.LayerData.Layers.Select(l => l.LayerName).ToList();

            if (this.LayerNameList.Count < 1)
            {
                throw new MessageBoxException("楼层信息为空."); 
            }
            // Marks the dialog as unconfirmed, so level selection cancels rather than updates
            // until auto-layout succeeds.
            this.IsLayout = false;
            this._IsFirst = true;
            this.SelectedLevel = this.CommonProvider.GetCurrentLayer();
            // Chained assignment: both layers take the current layer name.
            this.LayoutCondition.BeamLayer = this.LayoutCondition.PlankLayer = this.SelectedLevel;
            this.Init();
            // The WallSide is created before LayoutCondition.InitData but only registered with the
            // active view after it.
            WallSide wallSide = new WallSide();
            this.LayoutCondition.InitData(doc);
            doc.ActiveView.SetOperationGlobalWallSide(wallSide);
            this._WallSide = wallSide;
            GC.Collect();
            MemoryManager.MiniMemory();
        }

        /// <summary>
        /// Set only by the level-select command when no layout has been confirmed.
        /// </summary>
        public bool IsCancelled { get; set; }

        private string _JitPath;
        public string JitPath
        {
            get { return _JitPath; }
            set { _JitPath = value; }
        }

        public bool IsDeleteEnable { get; private set; }

        private string _SelectedLevel;
        public string SelectedLevel
        {
            get { return _SelectedLevel; }
            set { _SelectedLevel = value; }
        }

        private IList<string> _LayerNameList;
        public IList<string> LayerNameList
        {
            get { return _LayerNameList; }
            set { _LayerNameList = value; }
        }

        private bool _IsDynamicUpdate;

        /// <summary>
        /// Becomes true only when auto-layout falls through to closing the dialog with DialogResult
        /// true.
        /// </summary>
        public bool IsLayout { get; private set; }

        /// <summary>
        /// Holds wall entries while GetAutoLayoutInfos runs and the flattened column entries once
        /// it returns.
        /// </summary>
        private List<GouZaoZhuLayoutInfo> _GouZaoZhuLayoutInfos;
        public List<GouZaoZhuLayoutInfo> GouZaoZhuLayoutInfos
        {
            get { return _GouZaoZhuLayoutInfos; }
            set { _GouZaoZhuLayoutInfos = value; }
        }

        private ICommand _RuleExplainCommand;
        public ICommand RuleExplainCommand
        {
            get { return _RuleExplainCommand; }
            private set { _RuleExplainCommand = value; }
        }

        private DelegateCommand<Window> _AutoLayoutCommand;
        public DelegateCommand<Window> AutoLayoutCommand
        {
            get { return _AutoLayoutCommand; }
            private set { _AutoLayoutCommand = value; }
        }

        private DelegateCommand<Window> _CancelCommand;
        public DelegateCommand<Window> CancelCommand
        {
            get { return _CancelCommand; }
            private set { _CancelCommand = value; }
        }

        private ICommand _AddRuleCommand;
        public ICommand AddRuleCommand
        {
            get { return _AddRuleCommand; }
            private set { _AddRuleCommand = value; }
        }

        private ICommand _DeleteRuleCommand;
        public ICommand DeleteRuleCommand
        {
            get { return _DeleteRuleCommand; }
            private set { _DeleteRuleCommand = value; }
        }

        private DelegateCommand<Window> _LevelSelectCommand;
        public DelegateCommand<Window> LevelSelectCommand
        {
            get { return _LevelSelectCommand; }
            private set { _LevelSelectCommand = value; }
        }

        private void RuleExplainCmdHandler()
        {
            // Shown modally, kept off the taskbar and owned by the handle from
            // UiDocServices.GetIntPtr.
            RuleExplain window = new RuleExplain();
            window.ShowInTaskbar = false;
            new WindowInteropHelper(window).Owner = UiDocServices.GetIntPtr();
            window.ShowDialog();
        }

        /// <summary>
        /// Progress is not reported here because a null action is passed; an empty result shows a
        /// message and leaves the dialog open.
        /// </summary>
        private void AutoLayoutCmdHandler(Window w)
        {
            this._IsDynamicUpdate = false;
            this.GetAutoLayoutInfos(this._Doc, null);

            if (this.GouZaoZhuLayoutInfos.Count == 0)
            {
                MessageWindow.ShowMessage("无创建构造柱布置点.");
                return;
            }

            // A command that drives the window itself lays the columns out when they are confirmed.
            if (this.ApplyCallback != null)
            {
                this.ApplyCallback();
                return;
            }
            // Reached only when no ApplyCallback is set; the delegate receives the flattened
            // column list.
            if (this.Layout != null)
            {
                this.Layout(this.GouZaoZhuLayoutInfos);
                return;
            }

            // Only when neither delegate is set does the modal dialog close with a positive result
            // and IsLayout turn true.
            w.DialogResult = true;

            this.IsLayout = true;
        }

        private void CancelCmdHandler(Window w)
        {
            // A null window does nothing, so the dynamic update flag stays unchanged.
            if (w != null)
            {
                this._IsDynamicUpdate = false;
                w.Close();
            }
        }

        /// <summary>
        /// For each wall entry, results flow standardData, then parameterMatch, then count, then
        /// layout, then updateValue. Each stage takes the previous stage's LayoutRuleData, and a
        /// failed Result skips the rest for that entry.
        /// </summary>
        public void GetAutoLayoutInfos(Document doc, Action<int, int, string> action)
        {
            this.GouZaoZhuLayoutInfos = this.GetWallLayoutInfos();
            foreach (GouZaoZhuLayoutInfo layoutInfo in GouZaoZhuLayoutInfos)
            {
                if (action != null)
                {
                    // Called once per wall entry with the same step value, int.MaxValue and a
                    // fixed label.
                    action((int)CurrentStep.QrgzzLayouting, int.MaxValue, "布置构造柱");
                }

                RuleGouZaoZhuGetStandardData standardData = new RuleGouZaoZhuGetStandardData(CommonProvider, doc, layoutInfo);
                RuleGouZaoZhuParameterMatch parameterMatch = new RuleGouZaoZhuParameterMatch(this.CommonProvider, doc);
                RuleGouZaoZhuCount count = new RuleGouZaoZhuCount(this.CommonProvider, doc, layoutInfo);
                RuleGouZaoZhuLayout layout = new RuleGouZaoZhuLayout(this.CommonProvider, doc, layoutInfo);
                RuleGouZaoZhuUpdateValue updateValue = new RuleGouZaoZhuUpdateValue(this.CommonProvider, doc, layoutInfo);
                // A missing layer height falls back to 0, and all five rule objects share that
                // value.
                double layerHeight = doc.GetElement(layoutInfo.ModelInstance.ExtraData.LayerID).GetLayerHeight() ?? 0;
                standardData.LayerHeight = layerHeight;
                parameterMatch.LayerHeight = layerHeight;
                count.LayerHeight = layerHeight;
                layout.LayerHeight = layerHeight;
                updateValue.LayerHeight = layerHeight;

                //获取相交一种参照墙
                bool hasIntersect = this.GetIntersectWallResult(doc, layoutInfo);

                //查找相交的标记，做个记录
                this.FindIntersectFlag(layoutInfo, doc.GetElementById<Wall>(layoutInfo.ModelInstance.HostElementId));

                // The intersection check and flag lookup have already run for entries skipped
                // here.
                if ((layoutInfo.Wall == null && !layoutInfo.IsAllFloorWall) || !this.CheckTargetModelIsValid(doc, layoutInfo))
                {
                    continue;
                }

                // Without an intersecting wall the standard data runs twice, first for the base
                // end and then for the top end. Both runs must succeed.
                if (!hasIntersect)
                {
                    standardData.WallEnd = GouZaoZhuConst.WALL_PROPERTY_BASE;
                }
               
                standardData.DoExcute();
                if (!standardData.Result)
                {
                    continue;
                }
                if (!hasIntersect)
                {
                    standardData.WallEnd = GouZaoZhuConst.WALL_PROPERTY_TOP;
                    standardData.DoExcute();
                    if (!standardData.Result)
                    {
                        continue;
                    }
                }
                parameterMatch.LayoutRuleData = standardData.LayoutRuleData;
                parameterMatch.DoExcute();
                if (!parameterMatch.Result)
                {
                    continue;
                }


                count.LayoutRuleData = parameterMatch.LayoutRuleData;
                count.DoExcute();
                if (!count.Result)
                {
                    continue;
                }

                layout.LayoutInfos = count.LayoutInfos;
                layout.LayoutRuleData = count.LayoutRuleData;
                layout.WallSide = this._WallSide;
                layout.DoExcute();

                // Extra height is added only when an intersecting wall was found and its length is
                // known.
                if (hasIntersect && layoutInfo.InterSectLength.HasValue)
                {
                    updateValue.AddHeight = true;
                }
                updateValue.DoExcute();
            }
            // Example: three wall entries with two, three and null Columns yield a list of five
            // column entries, and the null one is dropped.
            this.GouZaoZhuLayoutInfos = this.GouZaoZhuLayoutInfos.Where(i => i.Columns != null).SelectMany(i => i.Columns).ToList();
        }

        /// <summary>
        /// Looks up each model's FamilySymbol by its ModelElementId and refreshes the matching
        /// entry's size text.
        /// </summary>
        public void GetDynamicUpdateInfos(Document doc, IList<ModelInstance> models)
        {
            FamilySymbol symbol;
            foreach (ModelInstance item in models)
            {
                symbol = doc.GetElementById<FamilySymbol>(item.ModelElementId);
                this.UpdateGouZaoZhuLayoutInfo(item, new List<FamilySymbol>() { symbol });
            }
        }

        private void UpdateGouZaoZhuLayoutInfo(ModelInstance instance, IList<FamilySymbol> symbols)
        {
            FamilySymbol symbol;
            symbol = symbols.FirstOrDefault(s => s.Id == instance.ModelElementId);
            // First throws InvalidOperationException when no entry has the instance's Id. Example:
            // a symbol width converting to 200 gives "200B", and a missing symbol gives an empty
            // string.
            this.GouZaoZhuLayoutInfos.First(i => i.ModelInstance.Id == instance.Id).SizeData =
                symbol == null ? string.Empty : string.Format("{0}B", symbol.GetWidth().FeetToMillimeter());
        }

        private void AddRuleCmdHandler()
        {
            // Appends a blank size entry for the user to fill in.
            this.LayoutRule.SizeDatas.Add(new GouZaoZhuSizeData());
        }

        private void DeleteRuleCmdHandler()
        {
            this.LayoutRule.DeleteLayoutRule();
        }

        /// <summary>
        /// After a confirmed layout this updates in place. Otherwise it marks the dialog cancelled
        /// and closes it with a false result when a window is given.
        /// </summary>
        private void LevelSelectCmdHandler(Window w)
        {
            if (this.IsLayout)
            {
                this.DoDynamicUpdate();
            }
            else
            {
                this.IsCancelled = true;

                if (w != null)
                {
                    w.DialogResult = false;
                }
            }
        }


    }
}
