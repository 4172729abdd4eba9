/*
 * An abstract, generic view model for a grid of method templates tied to one component tree node.
 * The constructor builds the bound commands; subclasses supply the grid, the add and duplicate
 * actions, name checking, the component group manager and the handling of tree node changes.
 * Selecting a row raises a property change and then TemplateChangedEvent, which carries the row
 * and the current node. Deleting renumbers the rows and then recomputes the toolbar flags. The
 * default-flag logic clears the flag on every other row once the user confirms, and the grid is
 * then redrawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels {
    /// <summary>
    /// 模板控件的逻辑处理类
    /// </summary>
    public abstract partial class TemplateControlViewModelBase<TComponent, TTemplate>
        : NotificationObject
        where TComponent : ComponentTreeNodeBase
        where TTemplate : MethodTemplate.TemplateBaseViewModel {
        /// <summary>
        /// 用于复制
        /// </summary>
        protected int _duplicateNumber = 1;

        #region Public Fields

        /// <summary>
        /// 模板改变事件
        /// </summary>
        public event EventHandler<MethodItemEventArgs> TemplateChangedEvent;

        /// <summary>
        /// 模板改变
        /// </summary>
        protected void RaiseTemplateChanged() {
            // The event is raised only when it has subscribers. The payload may hold a null
            // selected item, because the setter passes on whatever value it was given.
            if (TemplateChangedEvent != null) {
                TemplateChangedEvent(this, new MethodItemEventArgs(MethodTemplateSelectedItem, CurrentTreeNode));
            }
        }
        #endregion Public Fields

        #region Public Constructors

        /// <summary>
        /// The commands are assigned here, before any view can bind to the command properties, so
        /// the bindings never see null commands.
        /// </summary>
        public TemplateControlViewModelBase() {
            //初始化所有绑定的Command
            InitCommands();
        }

        #endregion Public Constructors

        #region Properties

        /// <summary>
        /// 得到或设置控件的模式
        /// </summary>
        public MethodMode MethodMode { get; set; }

        /// <summary>
        /// 模板对应的当前构件树节点
        /// </summary>
        public TComponent CurrentTreeNode { get; set; }

        #region 向上 模板机制 向下

        /// <summary>
        /// 向上向下按钮的状态－－true＋可用：false＋不可用
        /// </summary>
        public bool CanUpOrDown {
            get { return _canUpOrDown; }
            set {
                _canUpOrDown = value;
                // The change notification fires on every assignment, even when the value does not
                // change.
                RaisePropertyChanged("CanUpOrDown");
            }
        }

        /// <summary>
        /// Like the other two flag fields, this starts as false, so every button bound to these
        /// flags stays disabled until RefreshButtonStatus or a subclass sets them.
        /// </summary>
        bool _canUpOrDown;

        /// <summary>
        /// 模板机制－－true:可用 ／false :不可用
        /// </summary>
        public bool CanMethodTemplateAdd {
            get { return _canMethodTemplateAdd; }
            set {
                _canMethodTemplateAdd = value;
                RaisePropertyChanged("CanMethodTemplateAdd");
            }
        }

        bool _canMethodTemplateAdd;

        /// <summary>
        /// 删除和复制按钮的状态－－true:可用 ／false:不可用
        /// </summary>
        public bool CanMethodTemplateDeleteOrDuplicate {
            get { return _canMethodTemplateDeleteOrDuplicate; }
            set {
                _canMethodTemplateDeleteOrDuplicate = value;
                RaisePropertyChanged("CanMethodTemplateDeleteOrDuplicate");
            }
        }

        bool _canMethodTemplateDeleteOrDuplicate;

        #endregion 向上 模板机制 向下

        /// <summary>
        /// 模板数据源
        /// </summary>
        public ObservableCollection<TTemplate> MethodTemplateFlexDatas {
            get { return _methodTemplateFlexDatas; }
            set {
                _methodTemplateFlexDatas = value;
                // Replacing the whole collection raises a notification for the property, which
                // moves the grid to the new collection.
                RaisePropertyChanged("MethodTemplateFlexDatas");
            }
        }

        /// <summary>
        /// This stays null until it is assigned. DefaultMethodCheckHandle, ReSortTemplateNum and
        /// RefreshButtonStatus all read it directly, so it must be assigned before they run.
        /// </summary>
        ObservableCollection<TTemplate> _methodTemplateFlexDatas;

        /// <summary>
        /// 模板数据源中选中的行
        /// </summary>
        public TTemplate MethodTemplateSelectedItem {
            get { return _methodTemplateSelectedItem; }
            set {
                _methodTemplateSelectedItem = value;
                // The order matters: bindings are told first, and TemplateChangedEvent is raised
                // after them. Both fire on every assignment, including null and the same row
                // again.
                RaisePropertyChanged("MethodTemplateSelectedItem");
                RaiseTemplateChanged();
            }
        }

        TTemplate _methodTemplateSelectedItem;

        #endregion Properties

        #region Commands

        /// <summary>
        /// 模板内容向上移动
        /// </summary>
        public ICommand MoveUpCommand { get; private set; }

        /// <summary>
        /// 模板内容向下移动
        /// </summary>
        public ICommand MoveDownCommand { get; private set; }

        /// <summary>
        /// 添加模板内容
        /// </summary>
        public DelegateCommand<C1FlexGrid> AddTemplateCommand { get; private set; }

        /// <summary>
        /// 删除模板内容
        /// </summary>
        public ICommand DeleteTemplateCommand { get; private set; }

        /// <summary>
        /// 复制模板
        /// </summary>
        public ICommand DuplicateTemplateCommand { get; private set; }

        /// <summary>
        /// 显示判定条件窗口
        /// </summary>
        public DelegateCommand<Window> ShowJudgeConditionCommand { get; private set; }

        private void InitCommands() {
            //初始化各个绑定命令
            MoveUpCommand = new DelegateCommand(DoMoveUpCommand);
            MoveDownCommand = new DelegateCommand(DoMoveDownCommand);
            // The grid arrives as the command parameter and is handed unchanged to the abstract
            // DoAddTemplateCommand.
            AddTemplateCommand = new DelegateCommand<C1FlexGrid>(DoAddTemplateCommand);
            DeleteTemplateCommand = new DelegateCommand(DoDeleteTemplateCommand);
            DuplicateTemplateCommand = new DelegateCommand(DoDuplicateTemplateCommand);
            // The Window passed as the command parameter becomes the Owner of the judge condition
            // dialog.
            ShowJudgeConditionCommand = new DelegateCommand<Window>(DoShowJudgeCondition);
        }

        /// <summary>
        /// 显示判断条件
        /// </summary>
        void DoShowJudgeCondition(Window parentWin) {
            //获得树节点对应的构件类型
            ComponentType componentType = CurrentTreeNode.ComponentTypeId;

            //构造模板的判定条件实体，并添加到界面JudgeConditionViewMode中
            JudgeConditionWindow win = MefContainer.Container.GetExportedValue<JudgeConditionWindow>();
            // The dialog is seeded with the component type of the current node and the selected
            // row's existing condition. Both CurrentTreeNode and MethodTemplateSelectedItem are
            // read without checks, so both must be set here.
            win.ViewModel.Initialize(componentType, MethodTemplateSelectedItem.MethodJudgeCondition);

            win.Owner = parentWin;
            bool? result = win.ShowDialog();
            // ShowDialog returns a nullable bool. Only an explicit true copies the edited
            // conditions back; false or null leaves the row's condition as it was.
            if (result.HasValue == true && result.Value == true) {
                MethodTemplateSelectedItem.MethodJudgeCondition = win.ViewModel.Conditions;
            }
        }

        /// <summary>
        /// 点击删除按钮时，更新模板编号和工具栏按钮的状态
        /// </summary>
        protected virtual void DoDeleteTemplateCommand() {
            //更新模板编号
            ReSortTemplateNum();
            //更新工具栏按钮的状态
            RefreshButtonStatus();
        }

        /// <summary>
        /// 点击复制按钮时的处理
        /// </summary>
        protected abstract void DoDuplicateTemplateCommand();

        /// <summary>
        /// 点击添加按钮时的处理
        /// </summary>
        protected abstract void DoAddTemplateCommand(C1FlexGrid flexGrid);

        #endregion Commands

        #region 公共方法

        /// <summary>
        /// 检验模板名称的合法性
        /// </summary>
        public abstract bool CheckTemplateName();

        /// <summary>
        /// 判断图标的处理
        /// </summary>
        public bool ChangeIsDefaultMethod() {
            // With no selected row this returns false, so callers get "not default" rather than an
            // error.
            bool isDefaultMethod = false;
            if (MethodTemplateSelectedItem != null) {
                isDefaultMethod = MethodTemplateSelectedItem.IsDefault;
            }
            return isDefaultMethod;
        }

        /// <summary>
        /// 判断图标点击发生改变
        /// </summary>
        /// <returns> true：选中  false：没有选中</returns>
        public bool DefaultMethodCheckHandle(bool isDefaultMethod) {
            // 只有触发该事件前已选中模板行时才处理
            if (MethodTemplateSelectedItem != null) {
                // Example: row A is already default and row B is selected, with isDefaultMethod
                // true. The list is [A]; on Yes, A is cleared and B is set, leaving one default
                // row. On No, false is returned and A is left as it was. If B were already
                // default, it would also be in the list, and the prompt would still appear.
                if (isDefaultMethod) {
                    // 当前该控件中所有模板里已经被判断为判断图标的
                    List<TTemplate> templateItems = MethodTemplateFlexDatas.Where(item => item.IsDefault).ToList();
                    // 如果已经有模板被判断为判断图标的
                    if (templateItems.Count >= 1) {
                        if (MessageBox.Show("请确认修改该模板为判断图标？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                            foreach (var templateItem in templateItems) {
                                templateItem.IsDefault = false;
                            }
                        } else {
                            // The assignment only sets the local parameter. The false result tells
                            // the caller to show the icon as unchecked.
                            return isDefaultMethod = false;
                        }
                    }
                    // The flag is written on the model and not through the grid, so
                    // Invalidate(true) forces the grid to redraw and show the new value.
                    MethodTemplateSelectedItem.IsDefault = isDefaultMethod;
                    //手动刷新，以保证flex里更改的数据绑定回来
                    TemplateFlexGrid.Invalidate(true);
                } else {
                    // Clearing the flag needs no confirmation and has no effect on the other rows.
                    MethodTemplateSelectedItem.IsDefault = isDefaultMethod;
                    //手动刷新，以保证flex里更改的数据绑定回来
                    TemplateFlexGrid.Invalidate(true);
                }
            }
            // Returns the applied state. When no row is selected, the input comes back unchanged
            // and nothing is modified.
            return isDefaultMethod;
        }

        /// <summary>
        /// 模板控件FlexGrid
        /// </summary>
        public abstract C1FlexGrid TemplateFlexGrid { get; }

        /// <summary>
        /// 委托构件树中节点发生改变事件
        /// </summary>
        /// <param name="args">组织后，当前选中的树节点对象</param>
        public abstract void ComponentNodeChangedEventHandle(object sender, TemplateEventArgs<TComponent> args);

        /// <summary>
        /// 构件组数据管理器
        /// </summary>
        public abstract IComponentGroupManager ComponentGroupManager { get; set; }

        #endregion 公共方法

        #region 普通方法

        /// <summary>
        /// 对有删除操作的模板数据进行重新排序
        /// </summary>
        protected void ReSortTemplateNum() {
            //重新遍历模板数据的编号
            int currentNumber = 1;
            // Numbers are reassigned from 1 in collection order. For example, after deleting row 2
            // of rows 1, 2 and 3, the two rows left become 1 and 2.
            foreach (var item in MethodTemplateFlexDatas) {
                item.Number = currentNumber;
                currentNumber++;
            }
            // Only the empty case changes flags here. The other counts are left to
            // RefreshButtonStatus.
            if (MethodTemplateFlexDatas.Count == 0) {
                CanUpOrDown = false;
                CanMethodTemplateDeleteOrDuplicate = false;
            }
        }

        /// <summary>
        /// 在单元格变更时，进行按钮状态的变更
        /// </summary>
        protected void RefreshButtonStatus() {
            //删除或者复制按钮
            if (MethodTemplateFlexDatas.Count == 0) {
                // With no rows there is nothing to move, delete or duplicate.
                CanUpOrDown = false;
                CanMethodTemplateDeleteOrDuplicate = false;
            } else if (MethodTemplateFlexDatas.Count == 1) {
                // A single row can be deleted or duplicated but has no neighbour to swap with, so
                // up and down stay disabled.
                CanUpOrDown = false;
                CanMethodTemplateDeleteOrDuplicate = true;
            } else {
                // Two or more rows enable every row action.
                CanUpOrDown = true;
                CanMethodTemplateDeleteOrDuplicate = true;
            }
            //模板按钮，因为只有一个类型的增加模板，模板机制都可用
            CanMethodTemplateAdd = true;
        }

        #endregion 普通方法
    }
}
