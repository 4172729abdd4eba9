/*
 * Backs the panel that lists and edits the features of one selected Qd method item.
 * MethodItemChangedEventHandle records the chosen item and tree node and loads that item's
 * features through QdMethodDataService into MethodFeatureFlexDatas. The add, duplicate and delete
 * commands change that collection and the stored records together. Two further commands open modal
 * windows that rewrite the selected row in place. After the item changes or the row list changes,
 * CheckButtonStatus recomputes the two enabling flags from the selected item and the row count.
 * The data service arrives by MEF property import, so it must be set before any command runs.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodFeature;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using BriraLin.Framework;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    /// <summary>
    /// 《清单做法》工序特征设置界面视图模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdFeatureControlViewModel : NotificationObject
    {
        /// <summary>
        /// 工序特征
        /// </summary>
        private ObservableCollection<MethodFeatureViewModel> _methodFeatureFlexDatas = null;

        /// <summary>
        /// 当前选择工序特征行
        /// </summary>
        private MethodFeatureViewModel _selectedFeatureItem = null;

        /// <summary>
        /// Both flags start true and stay so until the first CheckButtonStatus call, which happens
        /// on the first item change or command.
        /// </summary>
        private bool _canMethodFeatureAdd = true;
        private bool _canMethodFeatureDeleteOrDuplicate = true;

        /// <summary>
        /// 工序特征数据服务对象
        /// </summary>
        private QdMethodDataService _qdMethodDataService;

        /// <summary>
        /// 工序特征数据服务对象
        /// </summary>
        [Import]
        public QdMethodDataService QdMethodDataService
        {
            get { return _qdMethodDataService; }
            set { _qdMethodDataService = value; }
        }

        /// <summary>
        /// 当前选择的清单工序项
        /// </summary>
        public QdMethodQdItemViewModel SelectedQdMethodItem { get; private set; }
        /// <summary>
        /// 当前选择的项目树的节点
        /// </summary>
        public ComponentTreeNodeBase CurrentTreeNode { get; private set; }

        /// <summary>
        /// 工序特征
        /// </summary>
        public ObservableCollection<MethodFeatureViewModel> MethodFeatureFlexDatas
        {
            get
            {
                return _methodFeatureFlexDatas;
            }
            set
            {
                _methodFeatureFlexDatas = value;
                this.RaisePropertyChanged("MethodFeatureFlexDatas");
            }
        }

        /// <summary>
        /// 当前选择工序特征行
        /// </summary>
        public MethodFeatureViewModel SelectedFeatureItem
        {
            get
            {
                return _selectedFeatureItem;
            }
            set
            {
                if (_selectedFeatureItem != value)
                {
                    _selectedFeatureItem = value;
                    // Any change of selection sets this flag to true, whatever CheckButtonStatus
                    // last decided, and it holds until the next CheckButtonStatus call.
                    this.CanMethodFeatureDeleteOrDuplicate = true;
                    this.RaisePropertyChanged("SelectedFeatureItem");
                }
            }
        }

        /// <summary>
        /// 是否能添加工序特征
        /// </summary>
        public bool CanMethodFeatureAdd
        {
            get
            {
                return _canMethodFeatureAdd;
            }
            set
            {
                _canMethodFeatureAdd = value;
                this.RaisePropertyChanged("CanMethodFeatureAdd");
            }
        }

        /// <summary>
        /// 是否能删除或者复制工序特征
        /// </summary>
        public bool CanMethodFeatureDeleteOrDuplicate
        {
            get
            {
                return _canMethodFeatureDeleteOrDuplicate;
            }
            set
            {
                _canMethodFeatureDeleteOrDuplicate = value;
                this.RaisePropertyChanged("CanMethodFeatureDeleteOrDuplicate");
            }
        }

        /// <summary>
        /// 删除工序特征命令
        /// </summary>
        public ICommand DeleteFeatureCommand { get; private set; }

        /// <summary>
        /// 复制工序特征命令
        /// </summary>
        public ICommand DuplicateFeatureCommand { get; private set; }

        /// <summary>
        /// 添加工序特征命令
        /// </summary>
        public DelegateCommand<System.Windows.Window> AddFeatureCommand { get; private set; }

        /// <summary>
        /// 显示添加工序特征界面命令
        /// </summary>
        public DelegateCommand<System.Windows.Window> ShowAddFeatureWindowCommand { get; private set; }

        /// <summary>
        /// 显示工序特征的变量值界面命令
        /// </summary>
        public DelegateCommand<System.Windows.Window> ShowFeatureVariableCommand { get; private set; }

        /// <summary>
        /// None of the commands is given a can-execute check, so each one can always run; the Can*
        /// properties are the only enabling state this class exposes.
        /// </summary>
        public QdFeatureControlViewModel ()
        {
            #region 命令初始化
            this.AddFeatureCommand = new DelegateCommand<System.Windows.Window>(this.AddFeature);
            this.DeleteFeatureCommand = new DelegateCommand(this.DeleteFeature);
            this.DuplicateFeatureCommand = new DelegateCommand(this.DuplicateFeature);
            this.ShowAddFeatureWindowCommand = new DelegateCommand<System.Windows.Window>(this.ShowAddFeatureWindow);
            this.ShowFeatureVariableCommand = new DelegateCommand<System.Windows.Window>(this.ShowFeatureVariable);
            #endregion
        }

        /// <summary>
        /// 添加工序特征命令方法
        /// </summary>
        private void AddFeature (System.Windows.Window window)
        {
            if (this.SelectedQdMethodItem != null)
            {
                // The number is requested before the dialog opens, so a cancelled dialog still
                // asks the service once. It becomes both the row's Id and its name prefix: if the
                // service returns 3 and the chosen feature is "X", the row is named "3. X".
                int id = QdMethodDataService.GetNextMethodFeatureNumber(this.SelectedQdMethodItem.MethodItemId);

                AddMethodFeatureWindow win = MefContainer.Container.GetExportedValue<AddMethodFeatureWindow>();
                // Passes 0 as the feature id, where ShowAddFeatureWindow passes the selected row's
                // FeatureId.
                win.AddMethodFeatureViewModel.InitData(this.SelectedQdMethodItem.NumberText, 0, "清单元素");
                win.Owner = window;
                var result = win.ShowDialog();
                // ShowDialog returns a nullable bool; only an explicit true counts as
                // confirmation, and null or false leaves everything unchanged.
                if (result.HasValue && result.Value)
                {
                    var selectedItem = win.AddMethodFeatureViewModel.SelectedFeature;

                    // New rows are always created with IsOut set to true; duplicated rows copy
                    // IsOut from their source instead.
                    MethodFeatureViewModel localInsertFeatureVariableViewModel = new MethodFeatureViewModel()
                    {
                        FeatureName = string.Format("{0}. {1}", id, selectedItem.Feature),IsOut = true,
                        MethodItemId = this.SelectedQdMethodItem.MethodItemId,
                        MergeCondition = selectedItem.MergeCondition,
                        Variable = selectedItem.FeatureVariable.Variable,
                        Id = id,
                        FeatureId = selectedItem.FeatureId
                    };
                    //界面显示
                    MethodFeatureFlexDatas.Add(localInsertFeatureVariableViewModel);
                    //数据库添加
                    QdMethodDataService.AddQdMethodFeature(localInsertFeatureVariableViewModel.QdMethodFeature);
                }
            }
            // Runs even when no method item is selected or the dialog was cancelled, so the flags
            // always match the current state.
            this.CheckButtonStatus();
        }

        /// <summary>
        /// 删除工序特征命令方法
        /// </summary>
        private void DeleteFeature ()
        {
            if (this.SelectedFeatureItem != null)
            {
                // The stored record is deleted first and the row is then removed from the
                // displayed collection.
                QdMethodDataService.DeleteMethodFeature(this.SelectedFeatureItem.QdMethodFeature);

                MethodFeatureFlexDatas.Remove(this.SelectedFeatureItem);
            }

            this.CheckButtonStatus();
        }

        /// <summary>
        /// 复制工序特征命令方法
        /// </summary>
        private void DuplicateFeature ()
        {
            // The copy gets a fresh number from the selected method item's sequence and copies
            // every other field from the source row. Its name is rebuilt from the record's Feature
            // text with the new prefix, so a next number of 5 gives "5. " followed by that text.
            if (this.SelectedFeatureItem != null)
            {
                //计算新插入的工序名称
                int innerQdXuHao = QdMethodDataService.GetNextMethodFeatureNumber(this.SelectedQdMethodItem.MethodItemId);
                MethodFeatureViewModel localInsertFeatureVariableViewModel = new MethodFeatureViewModel()
                {
                    Id = innerQdXuHao,
                    FeatureId = this.SelectedFeatureItem.FeatureId,
                    FeatureName = string.Format("{0}. {1}", innerQdXuHao, this.SelectedFeatureItem.QdMethodFeature.Feature),
                    MethodItemId = this.SelectedFeatureItem.MethodItemId,
                    IsOut = this.SelectedFeatureItem.IsOut,
                    MergeCondition = this.SelectedFeatureItem.MergeCondition,
                    Variable = this.SelectedFeatureItem.Variable
                };

                localInsertFeatureVariableViewModel.Id = innerQdXuHao;
                MethodFeatureFlexDatas.Add(localInsertFeatureVariableViewModel);

                QdMethodDataService.AddQdMethodFeature(localInsertFeatureVariableViewModel.QdMethodFeature);
            }
            this.CheckButtonStatus();
        }

        /// <summary>
        /// 显示添加工序特征界面命令方法
        /// </summary>
        private void ShowAddFeatureWindow (System.Windows.Window window)
        {
            //添加工序特征
            AddMethodFeatureWindow win = MefContainer.Container.GetExportedValue<AddMethodFeatureWindow>();
            // The dialog opens with the selected row's current FeatureId rather than 0, unlike
            // AddFeature.
            win.AddMethodFeatureViewModel.InitData(this.SelectedQdMethodItem.NumberText, this.SelectedFeatureItem.FeatureId, "清单元素");
            win.Owner = window;
            var result = win.ShowDialog();
            if (result.HasValue && result.Value)
            {
                // The row takes the chosen feature and keeps its existing Id as its prefix. The row
                // wraps the stored record, so the record changes with it.
                var selectedFeature = win.AddMethodFeatureViewModel.SelectedFeature;
                // With Id 4 and a newly chosen feature "Y", the name becomes "4. Y".
                this.SelectedFeatureItem.FeatureName = string.Format("{0}. {1}", this.SelectedFeatureItem.Id, selectedFeature.Feature);
                this.SelectedFeatureItem.FeatureId = selectedFeature.FeatureId;
                this.SelectedFeatureItem.MergeCondition = selectedFeature.MergeCondition;
                this.SelectedFeatureItem.Variable = selectedFeature.FeatureVariable.Variable;
            }
        }

        /// <summary>
        /// Edits the selected row's Variable formula in ProjectVariableWindow. The window is scoped
        /// by the tree node's component type and by a name derived from the node name.
        /// </summary>
        private void ShowFeatureVariable(System.Windows.Window window)
        {
            ComponentType compoentType = this.CurrentTreeNode.ComponentTypeId;
            string bsrtmc = string.Empty;
            // The name is the node name when SxlxList contains it, or "费率" when the node is "费用";
            // otherwise it stays empty. The "费用" check runs second, so it wins if both apply.
            if (this.QdMethodDataService.SxlxList.Contains(this.CurrentTreeNode.NodeName))
            {
                bsrtmc = this.CurrentTreeNode.NodeName;
            }
            if (this.CurrentTreeNode.NodeName.Equals("费用"))
            {
                bsrtmc = "费率";
            }

            ProjectVariableWindow win = MefContainer.Container.GetExportedValue<ProjectVariableWindow>();
            // The row's current formula is handed to the window before Initialize is called with
            // the component type and name.
            win.ViewModel.CalculatorFormula = this.SelectedFeatureItem.Variable;

            win.ViewModel.Initialize(compoentType, bsrtmc);
            win.Owner = window;
            var result = win.ShowDialog();
            if (result.HasValue && result.Value)
            {
                this.SelectedFeatureItem.Variable = win.ViewModel.CalculatorFormula;
                // A confirmed formula also replaces MergeCondition with the formula wrapped in '#'
                // marks: "A+B" gives "#A+B#". This overwrites any merge condition set by a feature
                // choice.
                this.SelectedFeatureItem.MergeCondition = string.Format("#{0}#", this.SelectedFeatureItem.Variable);
            }
        }


        /// <summary>
        /// Raised by the method item panel. The grid is emptied first, so when the args carry no
        /// QdMethodQdItemViewModel (null or another type), no rows are shown. In that case
        /// CurrentTreeNode keeps its previous value.
        /// </summary>
        public void MethodItemChangedEventHandle(object sender, QdFeatureEventArgs args)
        {
            this.MethodFeatureFlexDatas = new ObservableCollection<MethodFeatureViewModel>();
            this.SelectedQdMethodItem = args.SelectedMethodItem as QdMethodQdItemViewModel;
            if (this.SelectedQdMethodItem != null)
            {
                this.CurrentTreeNode = args.SelectedNode;
                // The empty collection is replaced by the service's collection, so the view sees a
                // second MethodFeatureFlexDatas change.
                this.MethodFeatureFlexDatas = this.QdMethodDataService.GetQdMethodFeatures(this.SelectedQdMethodItem.MethodItemId);
            }
            this.CheckButtonStatus();
        }

        /// <summary>
        /// Adding is allowed whenever a method item is selected, and deleting or duplicating only
        /// when at least one row exists. For example, an item with zero features gives add true and
        /// delete false, and no item gives both false.
        /// </summary>
        private void CheckButtonStatus()
        {
            this.CanMethodFeatureAdd = false;
            this.CanMethodFeatureDeleteOrDuplicate = false;
            if (this.SelectedQdMethodItem != null)
            {
                this.CanMethodFeatureAdd = true;
                this.CanMethodFeatureDeleteOrDuplicate = this.MethodFeatureFlexDatas.Count != 0;
            }
        }


    }
}
