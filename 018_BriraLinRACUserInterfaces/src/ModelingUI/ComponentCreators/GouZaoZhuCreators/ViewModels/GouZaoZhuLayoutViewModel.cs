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
        private LayoutConditionViewModel _LayoutCondition;
        [Import]
        public LayoutConditionViewModel LayoutCondition
        {
            get { return _LayoutCondition; }
            set { _LayoutCondition = value; }
        }

        private LayoutRuleControlViewModel _LayoutRule;
        [Import]
        public LayoutRuleControlViewModel LayoutRule
        {
            get { return _LayoutRule; }
            set { _LayoutRule = value; }
        }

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

        private WallSide _WallSide;
        private Document _Doc;
        private bool _IsFirst;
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
            this.LayoutRule.Initilize();
        }

        /// <summary>
        /// The window's storeys are the project's layers; the active view's storey is chosen first.
        /// </summary>
        public void InitData(Document doc, bool isSpecialFamily = false)
        {
            this._Doc = doc;
            IList<Layer> layers = this.CommonProvider.GetAllLayers();
            this.LayerNameList = layers.Select(l => l.LayerName).ToList();

            if (this.LayerNameList.Count < 1)
            {
                throw new InvalidOperationException("楼层信息为空.");
            }
            this.IsLayout = false;
            this._IsFirst = true;
            string levelId = doc.ActiveView == null || doc.ActiveView.GenLevel == null ? null : doc.ActiveView.GenLevel.Id.IntegerValue.ToString();
            Layer current = layers.FirstOrDefault(l => l.RvtId == levelId);
            this.SelectedLevel = current == null ? this.LayerNameList[0] : current.LayerName;
            this.Init();
            this._WallSide = new WallSide();
        }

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

        public bool IsLayout { get; private set; }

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
            MessageBox.Show("每面墙按其厚度落入的第一条布置规则(墙厚范围, mm)布置构造柱: 墙的两端、与其他墙相交或相接处各一根, 门窗洞口范围内不布置; 柱的尺寸、编号、材质、马牙槎长度取自该规则。", "构造柱布置规则");
        }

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

            w.DialogResult = true;

            this.IsLayout = true;
        }

        private void CancelCmdHandler(Window w)
        {
            if (w != null)
            {
                this._IsDynamicUpdate = false;
                w.DialogResult = false;
            }
        }

        /// <summary>
        /// Lays the columns out by the rules on the walls of the chosen storey (the layout
        /// arithmetic of GouZaoZhuLayoutDialog).
        /// </summary>
        public void GetAutoLayoutInfos(Document doc, Action<int, int, string> action)
        {
            if (action != null)
            {
                action(0, 1, "布置构造柱");
            }
            var dialog = new GouZaoZhuLayoutDialog(this.RevitModelManager, this.RevitModelManager.ActiveRevitModel.ModelComponentManager);
            Layer layer = this.CommonProvider.GetAllLayers().FirstOrDefault(l => l.LayerName == this.SelectedLevel);
            this.GouZaoZhuLayoutInfos = dialog.Layout(this.LayoutRule.RuleDatas)
                .Where(i => layer == null || (i.ParentWall != null && i.ParentWall.ComponentDef != null && i.ParentWall.ComponentDef.LayerId == layer.Id))
                .ToList();
        }

        private void AddRuleCmdHandler()
        {
            this.LayoutRule.RuleDatas.Add(new GouZaoZhuSizeData());
        }

        private void DeleteRuleCmdHandler()
        {
            if (this.LayoutRule.SelectedItem != null)
            {
                this.LayoutRule.RuleDatas.Remove(this.LayoutRule.SelectedItem);
            }
        }

        private void LevelSelectCmdHandler(Window w)
        {
            if (this.IsLayout)
            {
                // The storey changed after a layout: it is laid out again on that storey.
                this.GetAutoLayoutInfos(this._Doc, null);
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
