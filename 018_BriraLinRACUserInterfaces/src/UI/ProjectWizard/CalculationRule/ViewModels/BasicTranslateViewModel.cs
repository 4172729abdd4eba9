/*
 * Backs a dialog for editing two lists: basic conversion rows (BasicConversionData) and attribute
 * combination rows (ProjOutputFlexData). MEF creates a new instance per import and fills the
 * service properties after the constructor runs, so InitData must be called before any command
 * that touches the collections. InitData loads both lists from IBasicTranslateDataService and
 * seeds a default row when a list comes back empty. The add and delete commands change the lists,
 * and deletions are persisted through the service at once. ModifyConvertFormula either saves the
 * checked rows or copies one formula across rows, and ConfirmCommitFun saves every row, writes the
 * first row into OutputFlexData and sets DialogResult.
 */
#region Namespace
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Index;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Controllers;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using BriraLin.RAC.Core.Utility;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Views;
using BriraLin.RAC.Common;
using System.Windows;

#endregion Namespace

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// 基础转换类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class BasicTranslateViewModel : NotificationObject
    {
        #region 私有变量

        /// <summary>
        /// Record that receives the dialog's result. ConfirmCommitFun and DeleteBasicTranslate
        /// dereference it directly, so the caller must set OutputFlexData before those commands
        /// run.
        /// </summary>
        private ProjOutputFlexData outputFlexData=null;
        private Mode mode;
        private ComponentType typeId;
        private string basicConverter;
        /// <summary>
        /// Set by InitData and stamped onto every row created later, so added rows carry the same
        /// value the lists were loaded with.
        /// </summary>
        private int ifBIMOrEveryOperation;

        /// <summary>
        /// Revit模型管理
        /// </summary>
        private IRevitModelManager _modelManager;

        //基础转换数据服务
        private IBasicTranslateDataService _dataService;
        //表达式数据服务
        private IExpressionDataService _expDataService;
        //组程序管理
        private IComponentGroupManager _groupManager;

        /// <summary>
        /// Stays null until confirm or cancel sets it to true or false.
        /// </summary>
        private bool? dialogResult;

        /// <summary>
        /// Index into AttributeCombineFlexDatas. ModifyConvertFormula treats zero specially, and
        /// ReplaceBasicTranslate passes it to GetMinMaxOutPut.
        /// </summary>
        private int attrCombineSelectIndex;

        /// <summary>
        /// The selected conversion row; TextChanged evaluates its formula.
        /// </summary>
        private BasicConversionData baseTranSelectData = null;
        private IList<PropertyData> systemDatas;
        private IList<PropertyData> propertyDatas;
        private ListCollectionView variableTreeView;

        #endregion

        #region 公共属性

        /// <summary>
        /// Plain accessors with no change notification, so bindings are not refreshed when this is
        /// reassigned.
        /// </summary>
        public ProjOutputFlexData OutputFlexData
        {
            get { return outputFlexData; }
            set { outputFlexData = value; }
        }

        public Mode OutputMode
        {
            get { return mode; }
            set { mode = value; }
        }

        public ComponentType TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        /// <summary>
        /// 获取构件类别数据
        /// </summary>
        public string BasicConverter
        {
            get { return basicConverter; }
            set
            {
                basicConverter = value;
            }
        }

        /// <summary>
        /// Revit模型管理
        /// </summary>
        [Import]
        public IRevitModelManager RMDataManage
        {
            get
            {
                return this._modelManager;
            }

            set
            {
                this._modelManager = value;
            }

        }

        /// <summary>
        /// 基础转换数据服务类
        /// </summary>
        [Import]
        public IBasicTranslateDataService BasicTranslateDataService
        {
            get { return _dataService; }
            set { _dataService = value; }
        }

        /// <summary>
        /// 表达式数据服务类
        /// </summary>
        [Import]
        public IExpressionDataService ExpressionDataService
        {
            get { return _expDataService; }
            set { _expDataService = value; }
        }


        /// <summary>
        /// 组程序服务类
        /// </summary>
        [Import]
        public IComponentGroupManager GroupManager
        {
            get { return _groupManager; }
            set { _groupManager = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BasicTranslateViewModel()
        {
            // Only the commands are built here, because the [Import] services are still unset
            // while the constructor runs.
            this.InitCommand();
        }

        /// <summary>
        /// 确定取消标识
        /// </summary>
        public bool? DialogResult
        {
            get { return this.dialogResult; }
            set
            {
                // Listeners are notified only when the value actually changes, so assigning true
                // twice raises one notification.
                if (this.dialogResult != value)
                {
                    this.dialogResult = value;
                    this.RaisePropertyChanged("DialogResult");
                }
            }
        }

        /// <summary>
        /// 属性组合关系选中序数
        /// </summary>
        public int AttrCombineSelectIndex
        {
            get { return attrCombineSelectIndex; }
            set
            {
                attrCombineSelectIndex = value;
                // Raises the derived AttrCombineSelectItem rather than the index itself, so
                // bindings on the selected item re-read it through its getter.
                this.RaisePropertyChanged("AttrCombineSelectItem");
            }
        }

        /// <summary>
        /// 属性组合关系选中数据
        /// </summary>
        public ProjOutputFlexData AttrCombineSelectItem
        {
            get
            {
                // The index must lie in 0..Count-1; an index of -1, or one equal to Count, makes
                // the collection indexer throw ArgumentOutOfRangeException.
                return (ProjOutputFlexData)this.AttributeCombineFlexDatas[AttrCombineSelectIndex];
            }
        }

        /// <summary>
        /// 基础转换公式选中项
        /// </summary>
        public BasicConversionData BaseTranSelectItem
        {
            get
            {
                return baseTranSelectData;
            }
            set
            {
                // Raises a notification only when a different row is selected.
                if (this.baseTranSelectData != value)
                {
                    this.baseTranSelectData = value;

                    this.RaisePropertyChanged("BaseTranSelectItem");
                }
            }
        }

        /// <summary>
        /// 系统变量数据
        /// </summary>
        public IList<PropertyData> SystemDatas
        {
            get { return systemDatas; }
            set
            {
                systemDatas = value;
                base.RaisePropertyChanged("SystemDatas");
            }
        }

        /// <summary>
        /// 参数变量数据
        /// </summary>
        public IList<PropertyData> PropertyDatas
        {
            get { return this.propertyDatas; }
            private set
            {
                this.propertyDatas = value;
            }
        }

        /// <summary>
        /// TreeView数据源
        /// </summary>
        public ListCollectionView VariableTreeView
        {
            get { return variableTreeView; }
            set
            {
                variableTreeView = value;
                base.RaisePropertyChanged("VariableTreeView");
            }
        }

        /// <summary>
        /// 基础转换数据集
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BasicConversionData> BaseTranslateFlexDatas { get; set; }

        /// <summary>
        /// 属性组合关系数据集
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ProjOutputFlexData> AttributeCombineFlexDatas { get; set; }

        /// <summary>
        /// 基础转换-添加
        /// </summary>
        public DelegateCommand<Window> AttributeAddCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 属性组合关系-添加按钮命令
        /// </summary>
        public ICommand AttributeCombinationAddCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 基础转换-添加按钮命令
        /// </summary>
        public ICommand AddButtonCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 基础转换-删除按钮命令
        /// </summary>
        public ICommand BasicTranslateDeleteCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 属性组合关系-删除按钮命令
        /// </summary>
        public ICommand PropertyCombinationDeleteCommand
        {
            get;
            private set;
        } 

        /// <summary>
        /// 确定按钮
        /// </summary>
        public ICommand ConfrimCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        public ICommand CancelCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 公式编辑按钮
        /// </summary>
        public ICommand ShowFormulaEditCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 显示基础转换窗体
        /// </summary>
        public DelegateCommand<Window> ShowConversionFormulaCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Text值改变
        /// </summary>
        public ICommand TextChangedCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 双击系统变量
        /// </summary>
        public ICommand SystemDoubleClickCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 双击参数变量
        /// </summary>
        public ICommand PropDoubleClickCommand
        {
            get;
            private set;
        }
        #endregion

        #region 命令方法

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommand()
        {
            // Both add-combination commands run AddAttrCombination; the Window argument becomes
            // the owner of the selection dialog.
            this.AttributeAddCommand = new DelegateCommand<Window>(this.AddAttrCombination);

            this.AttributeCombinationAddCommand = new DelegateCommand<Window>(this.AddAttrCombination);
            this.AddButtonCommand = new DelegateCommand(this.AddBasicTranslate);
            this.BasicTranslateDeleteCommand = new DelegateCommand(this.DeleteBasicTranslate);
            this.PropertyCombinationDeleteCommand = new DelegateCommand(this.DeleteAttriCombination);
            this.ConfrimCommand = new DelegateCommand(this.ConfirmCommitFun);
            this.CancelCommand = new DelegateCommand(this.CancelWindowFun);
            this.ShowFormulaEditCommand = new DelegateCommand(this.ShowFormulaEdit);
            // The Window is passed through so the multi-row warning box has an owner.
            this.ShowConversionFormulaCommand = new DelegateCommand<Window>(this.ModifyConvertFormula);
            this.TextChangedCommand = new DelegateCommand(this.TextChanged);
            this.SystemDoubleClickCommand = new DelegateCommand(this.SystemDoubleClick); 
            this.PropDoubleClickCommand = new DelegateCommand(this.PropDoubleClick);
        }

        /// <summary>
        /// 系统变量双击
        /// </summary>
        private void SystemDoubleClick()
        {
            // Collects the codes of the checked system variables twice: once prefixed with REV_
            // (code X becomes REV_X) and once as the bare code.
            var data = this.SystemDatas.Where(
                p => p.IsChecked == true).Select(
                p => string.Format("REV_{0}", p.PropertyCode)).ToList();

            var data2 = this.SystemDatas.Where(
                p => p.IsChecked == true).Select(
                p => string.Format("{0}", p.PropertyCode)).ToList();

            data.ForEach(p =>
            {
                if (this.BaseTranSelectItem.FieldSource == Common.Enums.FieldSource.PROPERTY)
                {
                    return;
                }
            });

            data2.ForEach(p =>
            {
                if (this.BaseTranSelectItem.FieldSource == Common.Enums.FieldSource.PROPERTY)
                {
                    return;
                }
            });
        }

        /// <summary>
        /// 属性变量双击
        /// </summary>
        private void PropDoubleClick()
        {
            // Collects the codes of the checked parameter variables.
            var data = this.PropertyDatas.Where(
                p => p.IsChecked == true).Select(
                p => p.PropertyCode).ToList();

            data.ForEach(p =>
            {
                if (this.BaseTranSelectItem.FieldSource == Common.Enums.FieldSource.SYSVARI)
                {
                    return;
                }
            });
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="ifBIMOrEveryOperation">构件类别数据</param>
        public void InitData(int ifBIMOrEveryOperation)
        {
            // Stored first so that rows added later by the commands receive the same value.
            this.ifBIMOrEveryOperation = ifBIMOrEveryOperation;
            // Replaces both collections with new instances. These auto-properties raise no change
            // notification, so this must run before the view reads them.
            this.BaseTranslateFlexDatas =
                new System.Collections.ObjectModel.ObservableCollection<BasicConversionData>(
                  this.BasicTranslateDataService.GetBasicConversionData(this.ifBIMOrEveryOperation));

            this.AttributeCombineFlexDatas =
                new System.Collections.ObjectModel.ObservableCollection<ProjOutputFlexData>(
                  this.BasicTranslateDataService.GetAttrCombinFlexdatas(ifBIMOrEveryOperation));

            // An empty result gets one PREBALCE row so that index 0 always resolves. The row is
            // only added to the collection here and is not persisted.
            if (this.AttributeCombineFlexDatas.Count == 0)
            {
                this.AttributeCombineFlexDatas.Add(new ProjOutputFlexData() { LastPortion = "PREBALCE", IfBIMOrEveryOperation = ifBIMOrEveryOperation });
            }

            // Seeds one blank conversion row. Like the combination seed, it reaches the service
            // only through a later Save.
            if (this.BaseTranslateFlexDatas.Count == 0)
            {
                this.BaseTranslateFlexDatas.Add(new BasicConversionData() { IfBIMOrEveryOperation = ifBIMOrEveryOperation });
            }
        }

        /// <summary>
        /// 更新绑定数据
        /// </summary>
        public void UpDateToProject()
        {
            // Recomputes ProjOutputValueSplit for every combination from its ShareAttribute.
            // ReplaceBasicTranslate searches formula text for these split values, so they are only
            // current after this runs.
            foreach (ProjOutputFlexData projOutputFlexData in this.AttributeCombineFlexDatas)
            {
                projOutputFlexData.ProjOutputValueSplit
                    = ComponentGroupManager.AnalyzerGroupConditionStr(
                        projOutputFlexData.ShareAttribute);
            }
        }

        /// <summary>
        ///  添加基础转换数据
        /// </summary>
        private void AddBasicTranslate()
        {
            // The new row lives only in the collection until ConfirmCommitFun or
            // ModifyConvertFormula saves it.
            this.BaseTranslateFlexDatas.Add(new BasicConversionData() { IfBIMOrEveryOperation = this.ifBIMOrEveryOperation});
        }

        /// <summary>
        ///  删除基础转换数据
        /// </summary>
        private void DeleteBasicTranslate()
        {
            // The checked rows are copied to a list first, so removing them from the bound
            // collection does not break the loop. Each removal is deleted through the service at
            // once, so a later Cancel does not bring it back.
            foreach (BasicConversionData data in (from object items in this.BaseTranslateFlexDatas where items is BasicConversionData where ((BasicConversionData)items).IsCheckRow select items).Cast<BasicConversionData>().ToList())
            {
                if (data == null)
                {
                    return;
                }

                this.BaseTranslateFlexDatas.Remove(data);
                this.BasicTranslateDataService.Delete(data); 
            }

            // Takes a snapshot of the rows that remain. With none left, the output's conversion is
            // cleared, which requires OutputFlexData to be set.
            List<BasicConversionData> lstData = this.BaseTranslateFlexDatas.ToList();
            if (lstData.Count == 0)
            {
                this.OutputFlexData.ProjBasicConversion = null;
                return;
            }
            // Clears the old instance, then rebuilds the collection as a new instance holding the
            // same rows in the same order.
            this.BaseTranslateFlexDatas.Clear();

            this.RaisePropertyChanged("BaseTranslateFlexDatas");

            this.BaseTranslateFlexDatas = new System.Collections.ObjectModel.ObservableCollection<BasicConversionData>();

            foreach (var item in lstData)
            {
                this.BaseTranslateFlexDatas.Add(item);
            }
            // The property itself has no notification, so this explicit raise after reassignment
            // is what makes bindings switch to the new instance.
            this.RaisePropertyChanged("BaseTranslateFlexDatas");  
        }

        /// <summary>
        ///  添加属性组合数据
        /// </summary>
        private void AddAttrCombination(Window win)
        {
            // Looks for the first POSTBALANCE row whose ShareAttribute is non-empty. If one is
            // found, a modal ComponentSelectionWindow is shown, centred on win. A false result
            // cancels the insert; true or null stops the scan and continues. If no such row
            // exists, the insert happens without a dialog.
            foreach (var item in this.AttributeCombineFlexDatas)
            {
                ProjOutputFlexData castItem = (ProjOutputFlexData)item;
                if (castItem != null)
                {
                    if (castItem.LastPortion == "POSTBALANCE" && String.IsNullOrEmpty(castItem.ShareAttribute) == false)
                    {
                        ComponentSelectionWindow selectwindow = new ComponentSelectionWindow();
                        selectwindow.Owner = win;
                        selectwindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        if (selectwindow.ShowDialog() == false)
                        {
                            return;
                        }
                        break;
                    }
                }
            }
            // New rows always go to index 0, so the newest appears first. For example,
            // [POSTBALANCE "A", PREBALCE] becomes [new POSTBALANCE, POSTBALANCE "A", PREBALCE]
            // once the dialog is accepted.
            this.AttributeCombineFlexDatas.Insert(
                0,
                new ProjOutputFlexData() { LastPortion = "POSTBALANCE", IfBIMOrEveryOperation = this.ifBIMOrEveryOperation });
        }

        /// <summary>
        ///  删除属性组合数据
        /// </summary>
        private void DeleteAttriCombination()
        {
            // Checked combinations are deleted through the data service and removed from the bound
            // collection.
            IList items= this.AttributeCombineFlexDatas.Where(m => m.IsCheckRow).ToList();
            // Iterates the list snapshot, so removing rows from the bound collection does not
            // affect the loop.
            foreach (ProjOutputFlexData data in items)
            {
                if (data == null)
                {
                    return;
                }

                this.BasicTranslateDataService.Delete(data);
                this.AttributeCombineFlexDatas.Remove(data);
            }
            // The check asks the service for the total number of stored combinations, not the
            // count in this collection. At zero, a default row with no LastPortion is both
            // persisted and shown, so at least one combination always exists.
            if (this.BasicTranslateDataService.AllCombinationCount() == 0)
            {
                ProjOutputFlexData defaultData = new ProjOutputFlexData() { IfBIMOrEveryOperation = this.ifBIMOrEveryOperation };
                this.BasicTranslateDataService.AddProjOutputFlex(defaultData);
                this.AttributeCombineFlexDatas.Add(defaultData);
            }
        }



        /// <summary>
        /// 显示公式编辑
        /// </summary>
        private void ShowFormulaEdit()
        {
            Console.WriteLine("显示公式编辑");
        }

        /// <summary>
        /// 修改基础转换数据公式
        /// </summary>
        private void ModifyConvertFormula( Window win )
        {
            // When more than one conversion row is checked, the user confirms that the first
            // checked row's formula will be applied to all of them; Cancel aborts the whole
            // command.
            if (this.BaseTranslateFlexDatas.Count(p => p.IsCheckRow) > 1)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(win, "您选择了多条记录,将统一公式为所选择的第一条基础转换的公式!", "选择多条基础转换记录提醒", System.Windows.MessageBoxButton.OKCancel);

                if (result == System.Windows.MessageBoxResult.Cancel)
                {
                    return;
                }
            }


            // Index 0 gets special handling; any other index goes straight to
            // ReplaceBasicTranslate.
            if (this.attrCombineSelectIndex == 0)
            {
                // Uses the first checked combination; if none is checked, the formula is replaced
                // instead.
                ProjOutputFlexData data = this.AttributeCombineFlexDatas.FirstOrDefault(m => m.IsCheckRow);
                if (data != null)
                {
                    // Saves and closes when that row is PREBALCE, or when index 0 is also the last
                    // index. For example, with one combination, 0 == 1-1, so the save path runs
                    // whatever the LastPortion. With three combinations and a POSTBALANCE row
                    // checked, only the message appears and nothing is saved. LastPortion must be
                    // non-null here, since Equals is called on it.
                    if (data.LastPortion.Equals("PREBALCE") || this.attrCombineSelectIndex == (this.AttributeCombineFlexDatas.Count - 1))
                    {
                        // Only the checked conversion rows are saved, unlike ConfirmCommitFun,
                        // which saves them all.
                        this.BasicTranslateDataService.Save(this.BaseTranslateFlexDatas.Where(m => m.IsCheckRow).ToList());
                        this.DialogResult = true;
                    }              
                    else
                    {
                        System.Windows.MessageBox.Show("如果选择的属性组合编号为第一个，则取消激活后面的属性组合设定!");
                    }
                }
                else
                {
                    this.ReplaceBasicTranslate();
                }
            }
            else
            {
                this.ReplaceBasicTranslate();
            }
        }

        /// <summary>
        /// 替换基础转换公式
        /// </summary>
        private void ReplaceBasicTranslate()
        {
            // The first checked conversion row is the formula source; with nothing checked,
            // nothing changes.
            BasicConversionData sourceData = this.BaseTranslateFlexDatas.Where(m => m.IsCheckRow).FirstOrDefault();
            if (sourceData == null)
            {
                return;
            }

            // When a combination is checked, the first checked one drives the update.
            if (this.AttributeCombineFlexDatas.Where(m => m.IsCheckRow).Count() > 0)
            {
                ProjOutputFlexData outputData = this.AttributeCombineFlexDatas.Where(m => m.IsCheckRow).First();
                if (outputData == null)
                {
                    return;
                }

                // A checked PREBALCE combination leaves every row unchanged.
                if (outputData.LastPortion.Equals("PREBALCE") == false)
                {
                    // Iterates a copy of the rows, which include the source row itself, and hands
                    // each one to the service's Update together with all combinations and the
                    // chosen combination.
                    foreach (BasicConversionData targetData in (new List<GridData>(this.BaseTranslateFlexDatas)).ConvertAll(s => s).Cast<BasicConversionData>())
                    {
                        if (this.BasicTranslateDataService.Update(sourceData, targetData, this.AttributeCombineFlexDatas.ToList(), outputData))
                        {
                            // When Update returns true, every string from GetMinMaxOutPut is
                            // replaced by NULL in the row's Text. For example, Text "A+B" with "B"
                            // returned becomes "A+NULL".
                            foreach (var item in this.BasicTranslateDataService.GetMinMaxOutPut(this.attrCombineSelectIndex, this.AttributeCombineFlexDatas.ToList()))
                            {
                                this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text = this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text.Replace(item, "NULL");
                            }

                            // Next, each POSTBALANCE combination's ProjOutputValueSplit is
                            // replaced the same way. String.Replace rejects a null or empty search
                            // string, so these values must be filled, for example by
                            // UpDateToProject.
                            foreach (var item in this.AttributeCombineFlexDatas.Where(m => m.LastPortion == "POSTBALANCE"))
                            {
                                this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text = this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text.Replace(item.ProjOutputValueSplit, "NULL");
                            }

                            // ProjOutput is copied from the Text produced by the replacements
                            // above.
                            this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).ProjOutput = this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text;
                        }
                    }
                }
            }
            else
            {
                // With no combination checked, Update runs in Mode.Instance.
                foreach (BasicConversionData targetData in (new List<GridData>(this.BaseTranslateFlexDatas)).ConvertAll(s => s).Cast<BasicConversionData>())
                {
                    if (this.BasicTranslateDataService.Update(sourceData, targetData, this.AttributeCombineFlexDatas.ToList(), Mode.Instance))
                    {
                        foreach (ProjOutputFlexData item in this.AttributeCombineFlexDatas)
                        {
                            // On success, the split value of every combination, not only
                            // POSTBALANCE ones, is replaced by NULL.
                            this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text = this.BaseTranslateFlexDatas.First(m => m.GUID == targetData.GUID).Text.Replace(item.ProjOutputValueSplit, "NULL");
                        }
                    }
                }

                // Clears the check marks on both lists and raises BaseTranslateFlexDatas so the
                // grids refresh, then calls SuffixBasicTranslate. This happens only in this
                // branch.
                this.AttributeCombineFlexDatas.ForEach(m => m.IsCheckRow = false);
                this.BaseTranslateFlexDatas.ForEach(m => m.IsCheckRow = false);
                this.RaisePropertyChanged("BaseTranslateFlexDatas");

                this.BasicTranslateDataService.SuffixBasicTranslate();
            }
        }

        /// <summary>
        /// 确定按钮执行方法
        /// </summary>
        private void ConfirmCommitFun()
        {
            // Saves every conversion row, checked or not.
            this.BasicTranslateDataService.Save(this.BaseTranslateFlexDatas.ToList());

            if (BaseTranslateFlexDatas.Count == 0)
            {
                OutputFlexData.ProjBasicConversion = null;
            }
            else
            {
                // Only the first row becomes the output's conversion, and only if it has a
                // BasicFormula; its Text is then overwritten with that formula. A first row with
                // an empty formula leaves the output's conversion null, whatever the other rows
                // hold.
                OutputFlexData.ProjBasicConversion = BaseTranslateFlexDatas.First();
                if (string.IsNullOrEmpty(OutputFlexData.ProjBasicConversion.BasicFormula))
                {
                    OutputFlexData.ProjBasicConversion = null;
                }
                else
                {
                    OutputFlexData.ProjBasicConversion.Text = OutputFlexData.ProjBasicConversion.BasicFormula;
                }
            }
            // Setting true after the save signals confirmation to whatever observes DialogResult.
            this.DialogResult = true;
        }

        /// <summary>
        /// 取消按钮执行方法
        /// </summary>
        private void CancelWindowFun()
        {           
            // Deletions already made through the service are not reverted here.
            this.DialogResult = false;         
        }
        #region 命令声明时需要的执行方法

        /// <summary>
        /// 文本改变时调用方法
        /// </summary>
        private void TextChanged()
        {
            // The formula is evaluated only for a selected row flagged IsCurConvert. A null
            // selection changes nothing.
            if (this.BaseTranSelectItem != null && this.BaseTranSelectItem.IsCurConvert == true)
            {
                try
                {
                    // ExpressionHelper.Translate is given the model manager along with the formula
                    // text.
                    var outputStr = BriraLin.RAC.Core.Core.Index.ExpressionHelper.Translate(this.RMDataManage, this.BaseTranSelectItem.BasicFormula);
                    this.BaseTranSelectItem.BasicInOutput = string.Format("结果： {0}", outputStr);

                }
                catch (Exception ex)
                {
                    // Any exception, such as one from a half-typed formula, is caught and shown as
                    // error text instead of escaping the command.
                    this.BaseTranSelectItem.BasicInOutput = string.Format("ERROR： {0}", ex.Message);
                }
            }
            else if (this.BaseTranSelectItem != null)
            {
                // A row that is not current shows only the bare label.
                this.BaseTranSelectItem.BasicInOutput = string.Format("结果:");
            }
        }
        #endregion

        #endregion

        #region 判断命令妹否可执行

        private bool DisplayFunBaseTranslate(BasicConversionData item)
        {
            if (item == null)
            {
                return false;
            }

            return true;
        }

        private bool DisplayAttriBasicTranslate(BasicConversionData item)
        {           
            if (item != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
