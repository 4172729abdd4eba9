/*
 * Abstract base for panels that list the calculation items of a selected template. It holds the
 * item collection, the selected item, the current template and tree node, and builds the commands
 * that views bind to. Derived classes implement deleting, lost-focus saving, the expression-button
 * click and closing windows, and may override adding and showing details; the base add and show
 * handlers only size and place the popup windows below the owner. SelectedTemplate and
 * IsActiveDeDb can only be set by derived classes, which call RefreshButtonStatus so the add and
 * delete buttons follow the template and the item list.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    /// <summary>
    /// 计算项目抽象基类
    /// </summary>
    public abstract class MethodItemControlViewModelBase : NotificationObject
    {
        #region 私有变量

        private bool _canMethodItemAdd;
        private bool _canMethodItemDelete;
        private ObservableCollection<MethodItemBaseViewModel> _methodItemFlexDatas;
        /// <summary>
        /// Protected so derived classes can change the selection directly; writing the field skips
        /// the change notification that the MethodItemSelectedItem setter raises.
        /// </summary>
        protected MethodItemBaseViewModel _methodItemSelectedItem;
        /// <summary>
        /// The popup windows are assigned from outside, as DeMethodControlViewModel does, and raise
        /// no notification because they are only read when a command runs.
        /// </summary>
        private Window _addMethodItemWindow;
        private Window _clickMethodItemWindow;
        private TemplateBaseViewModel _selectedTemplate;
        private ComponentTreeNodeBase _currentTreeNode;
        private bool _isActiveDeDb;

        #endregion
        #region 信令
        // 新建窗口
        private DelegateCommand<Window> _addMethodItemCommand;
        // 点击按钮窗口
        private DelegateCommand<Window> _expressionButtonClickCommand;
        // 显示详细计算内容
        private DelegateCommand<Window> _showMethodViewCommand;
        // 删除
        private ICommand _deleteMethodItemCommand;
        // 失去焦点
        private ICommand _lostFocusCommand;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MethodItemControlViewModelBase()
        {
            // Commands are built once here and their setters are private, so bindings read the
            // same instances for the object's lifetime.
            CreateCommands();
        }
        #endregion
        #region 属性
        /// <summary>
        /// 计算项目添加编辑框
        /// </summary>
        public virtual Window AddMethodItemWindow
        {
            get { return _addMethodItemWindow; }
            set
            {
                _addMethodItemWindow = value;
            }
        }

        /// <summary>
        /// 计算项目点击编辑框
        /// </summary>
        public virtual Window ClickMethodItemWindow
        {
            get { return _clickMethodItemWindow; }
            set
            {
                _clickMethodItemWindow = value;
            }
        }

        /// <summary>
        ///  当前选中的计算模板
        /// </summary>
        public virtual TemplateBaseViewModel SelectedTemplate
        {
            get { return _selectedTemplate; }
            protected set
            {
                _selectedTemplate = value;
            }
        }

        /// <summary>
        /// 计算的构件节点
        /// </summary>
        public virtual ComponentTreeNodeBase CurrentTreeNode
        {
            get { return _currentTreeNode; }
            set
            {
                _currentTreeNode = value;
            }
        }
        /// <summary>
        /// 是否启用定额库
        /// </summary>
        public bool IsActiveDeDb
        {
            get { return _isActiveDeDb; }
            protected set
            {
                _isActiveDeDb = value;
            }
        }
        /// <summary>
        /// 按钮是否可用
        /// </summary>
        public bool CanMethodItemAdd
        {
            get
            { return _canMethodItemAdd; }
            set
            {
                _canMethodItemAdd = value;
                // Raises change notification so the bound button's enabled state updates when
                // RefreshButtonStatus changes it.
                base.RaisePropertyChanged("CanMethodItemAdd");
            }
        }
        /// <summary>
        /// 删除计算项目按钮是否可用
        /// </summary>
        public bool CanMethodItemDelete
        {
            get
            { return _canMethodItemDelete; }
            set
            {
                _canMethodItemDelete = value;
                base.RaisePropertyChanged("CanMethodItemDelete");
            }
        }

        /// <summary>
        /// 计算项目集合
        /// </summary>
        public ObservableCollection<MethodItemBaseViewModel> MethodItemFlexDatas
        {
            get
            { return _methodItemFlexDatas; }
            set
            {
                _methodItemFlexDatas = value;
                // Replacing the collection raises a notification, while adding or removing items
                // is reported by the ObservableCollection itself.
                base.RaisePropertyChanged("MethodItemFlexDatas");
            }
        }

        /// <summary>
        /// 计算项目当前选择行
        /// </summary>
        public MethodItemBaseViewModel MethodItemSelectedItem
        {
            get { return _methodItemSelectedItem; }
            set
            {
                _methodItemSelectedItem = value;
                base.RaisePropertyChanged("MethodItemSelectedItem");
            }
        }
        #endregion
        #region 命令

        /// <summary>
        /// 新建命令
        /// </summary>
        public DelegateCommand<Window> AddMethodItemCommand
        {
            get { return _addMethodItemCommand; }
            private set { _addMethodItemCommand = value; }
        }

        /// <summary>
        /// 点击单元格按钮
        /// </summary>
        public DelegateCommand<Window> ExpressionButtonClickCommand
        {
            get { return _expressionButtonClickCommand; }
            private set { _expressionButtonClickCommand = value; }
        }

        /// <summary>
        /// 显示详细计算内容
        /// </summary>
        public DelegateCommand<Window> ShowMethodViewCommand
        {
            get { return _showMethodViewCommand; }
            private set { _showMethodViewCommand = value; }
        }

        /// <summary>
        /// 删除计算项目
        /// </summary>
        public ICommand DeleteMethodItemCommand
        {
            get { return _deleteMethodItemCommand; }
            private set { _deleteMethodItemCommand = value; }
        }

        /// <summary>
        /// 失去焦点保存
        /// </summary>
        public ICommand LostFocusCommand
        {
            get { return _lostFocusCommand; }
            private set { _lostFocusCommand = value; }
        }
        #endregion
        #region 私有方法


        /// <summary>
        /// 创建命令
        /// </summary>
        private void CreateCommands()
        {

            // Each handler is a method group on this instance, so the command invokes the most
            // derived override of the virtual or abstract handler.
            AddMethodItemCommand = new DelegateCommand<Window>(DoAddMethodItemCommand);
            // Delete and lost focus take no parameter, unlike the three Window commands, which
            // receive the owner window from the view.
            DeleteMethodItemCommand = new DelegateCommand(DoDeleteMethodItemCommand);
            ExpressionButtonClickCommand = new DelegateCommand<Window>(DoExpressionButtonClickCommand);
            ShowMethodViewCommand = new DelegateCommand<Window>(DoShowMethodViewCommand);
            LostFocusCommand = new DelegateCommand(DoLostFocusCommand);

        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 失去焦点
        /// </summary>
        protected abstract void DoLostFocusCommand();

        /// <summary>
        /// 删除计算项目
        /// </summary>
        protected abstract void DoDeleteMethodItemCommand();

        /// <summary>
        /// 新建命令
        /// </summary>
        /// <param name="ownerWindow">所属窗口</param>
        protected virtual void DoAddMethodItemCommand(Window ownerWindow)
        {
            // The base add handler only positions AddMethodItemWindow; overrides that call the
            // base get this placement before doing their own work.
            GetLocation(AddMethodItemWindow, ownerWindow);
        }


        /// <summary>
        /// 点击计算项目单元格按钮
        /// </summary>
        /// <param name="ownerWindow">所属窗口</param>
        protected abstract void DoExpressionButtonClickCommand(Window ownerWindow);

        /// <summary>
        /// 显示详细计算内容
        /// </summary>
        /// <param name="ownerWindow">所属窗口</param>
        protected virtual void DoShowMethodViewCommand(Window ownerWindow)
        {
            // Places ClickMethodItemWindow in the same strip below the owner as the add window.
            GetLocation(ClickMethodItemWindow, ownerWindow);
        }

        /// <summary>
        /// 计算弹出窗位置和大小
        /// </summary>
        /// <param name="DLtcWindow">弹出窗口</param>
        /// <param name="ownerWindow">所属窗口</param>
        private void GetLocation(Window DLtcWindow, Window ownerWindow)
        {
            // Does nothing when either window is missing, for example when the popups were never
            // assigned.
            if (ownerWindow == null || DLtcWindow == null)
                { return; }

            // A maximized owner is measured from the screen origin, because Top and Left of a
            // maximized WPF window keep its restored position.
            if (ownerWindow.WindowState == WindowState.Maximized)
            {
                DLtcWindow.Top = ownerWindow.RenderSize.Height * 0.6;
                DLtcWindow.Left = 0;
            }
            else
            {
                // Example: an owner at Top 100 and Left 50 that renders 800 high and 1200 wide
                // gives a popup at Top 580 and Left 50, 1200 wide and 320 high, covering the lower
                // 40 percent of the owner.
                DLtcWindow.Top = ownerWindow.Top + (ownerWindow.RenderSize.Height * 0.6);
                DLtcWindow.Left = ownerWindow.Left;
            }

            DLtcWindow.Width = ownerWindow.RenderSize.Width;
            DLtcWindow.Height = ownerWindow.RenderSize.Height * 0.4;
            // Setting Owner keeps the popup above the owner window and minimizes and closes it
            // together with the owner.
            DLtcWindow.Owner = ownerWindow;
        }



        /// <summary>
        /// 刷新按钮可用性
        /// </summary>
        protected void RefreshButtonStatus()
        {
            // Both flags are cleared first, so with no template selected neither add nor delete is
            // possible.
            CanMethodItemAdd = false;
            CanMethodItemDelete = false;

            if (SelectedTemplate != null)
            {
                CanMethodItemAdd = true;
                // Delete is enabled only when the list has at least one item; MethodItemFlexDatas
                // must be assigned whenever a template is selected, since its Count is read here.
                CanMethodItemDelete = MethodItemFlexDatas.Count != 0;
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public abstract void CloseWindows();
        #endregion

    }
}
