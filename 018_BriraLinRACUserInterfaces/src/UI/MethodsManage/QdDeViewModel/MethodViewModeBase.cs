/*
 * Abstract WPF view-model base for editing a collection of templates and the ordered list of
 * methods of the selected template. Setting Template or Method stores the value, runs a virtual
 * hook for subclasses and then raises the change notification. The enable flags combine
 * IsControlEnable with collection counts. The Movement helpers reorder or remove items by
 * reference to the backing fields, so they can change the selection without going through the
 * setters. The constructor assigns nothing, so the commands, collections, grid and window stay
 * null until something sets them.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using Microsoft.Practices.Prism.ViewModel;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using C1.WPF.FlexGrid;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;
namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>造价工作包编辑模块视图模型基类</summary>
    public abstract class MethodViewModeBase : NotificationObject
    {
        /// <summary>组件仓库管理器接口</summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager { get; private set; }

        /// <summary>计算式维护器</summary>
        public IMethodUpholder MethodUpholder { get; set; }

        /// <summary>控件是否可用</summary>
        public bool IsControlEnable { get; set; }

        /// <summary>方案表表格.(作为公共模块数据共享)</summary>
        public C1FlexGrid TemplateGrid { get; set; }

        /// <summary>公共数据窗体</summary>
        public Window OwnerWindow { get; set; }

        /// <summary>方案集合</summary>
        public TemplateBaseCollection Templates { get; set; }

        #region 选中的方案

        /// <summary>
        /// Backing field passed by ref to Movement.RemoveItem, which may reassign it directly; such
        /// a change skips OnTemplateChanged and the Template notification.
        /// </summary>
        private TemplateBase _template;
        /// <summary>选中的方案</summary>
        public TemplateBase Template
        {
            get { return _template; }
            set
            {
                // Setting the same template again does nothing, so the hook and the notification
                // run only on a real change.
                if (_template != value)
                {
                    _template = value;
                    // The hook runs before the notification, so anything it updates is already in
                    // place when bindings re-read Template.
                    OnTemplateChanged(_template);
                    RaisePropertyChanged(() => Template);
                }
            }
        }

        #endregion

        public bool IsDefault
        {
            // False when no template is selected.
            get { return Template != null && Template.IsDefault; }
        }

        public bool IsNotify { get; set; }

        public bool IsDefaultEnable
        {
            // True only for a selected template that is not the default; this class raises no
            // change notification for it or for IsDefault.
            get { return Template != null && (!Template.IsDefault); }
        }

        /// <summary>方案改变时升级其他相关属性</summary>
        /// <param name="template"></param>
        protected virtual void OnTemplateChanged(TemplateBase template)
        {
        }

        #region 方法操作
        /// <summary>方法集合</summary>
        public ObservableCollection<TemplateItemBase> Methods { get; set; }

        /// <summary>
        /// Passed by ref to Movement.MoveUp and MoveDown, which may reassign it without the setter,
        /// so OnMethodChanged and the Method notification are skipped in that case.
        /// </summary>
        private TemplateItemBase _method;
        /// <summary>选中的方法</summary>
        public TemplateItemBase Method
        {
            get { return _method; }
            set
            {
                if (_method != value)
                {
                    _method = value;
                    // As with Template, the subclass hook runs before bindings are told of the new
                    // method.
                    OnMethodChanged(_method);
                    RaisePropertyChanged(() => Method);
                }
            }
        }

        /// <summary>方法改变时升级</summary>
        /// <param name="method"></param>
        protected virtual void OnMethodChanged(TemplateItemBase method)
        {
        }
        #endregion

        #region 控制方法的上移、下移、新增、删除操作

        /// <summary>向上移动方法命令</summary>
        public ICommand MoveUpCommand { get; set; }
        private void MoveUp()
        {
            Movement.MoveUp(Methods, ref _method);
        }

        /// <summary>能否上移</summary>
        public bool CanMoveUp
        {
            get
            {
                // Both must hold: Movement must allow the move for the current method, and the
                // controls must be enabled.
                return Movement.CanMoveUp(Methods, Method) && IsControlEnable;
            }
        }

        /// <summary>向下移动方法命令</summary>
        public ICommand MoveDownCommand { get; set; }
        private void MoveDown()
        {
            Movement.MoveDown(Methods, ref _method);
        }

        /// <summary>能否下移</summary>
        public bool CanMoveDown
        {
            get
            {
                return Movement.CanMoveDown(Methods, Method) && IsControlEnable;
            }
        }

        /// <summary>增加方案命令</summary>
        public ICommand AddTemplateCommand { get; set; }
        /// <summary>判断增加方案按钮是否可用</summary>
        public bool CanAddTemplate
        {
            get { return IsControlEnable; }
        }

        /// <summary>删除方案命令</summary>
        public ICommand DeleteTemplateCommand { get; set; }
        private void DeleteTemplate()
        {
            // The selected template is passed by ref so Movement can update the selection to match
            // the removal.
            Movement.RemoveItem(Templates, ref _template, false);
        }

        /// <summary>判断删除当前方案是否可用</summary>
        public bool CanDeleteTemplate
        {
            get
            {
                // Depends only on the count: a null collection or a single template disables
                // deletion, and two or more enable it.
                return Templates != null && Templates.Count > 1; // 至少保留一个方案
            }
        }

        /// <summary>复制方案命令</summary>
        public ICommand CopyTemplateCommand { get; set; }

        /// <summary>判断复制方案按钮时候可用</summary>
        public bool CanCopyTemplate
        {
            get { return IsControlEnable; }
        }

        /// <summary>增加方法命令</summary>
        public ICommand AddMethodCommand { get; set; }

        /// <summary>判断增加方法按钮时候可用</summary>
        public bool CanAddMethod
        {
            get { return IsControlEnable; }
        }

        /// <summary>删除方法命令</summary>
        public ICommand DeleteMethodCommand { get; set; }

        /// <summary>判断删除当前方法是否可用</summary>
        public bool CanDeleteMethod
        {
            get
            {
                // For example, with one method left this is false even while controls are enabled.
                return Methods != null && Methods.Count > 1 && IsControlEnable;// 至少保留一个方法
            }
        }

        /// <summary>当输入框激活文字不可编辑命令</summary>
        public ICommand JudgeEditCommand { get; private set; }

        private void IsReadOnly()
        {
            // Every column is locked first and Expression is unlocked afterwards, so Expression is
            // the only editable column; reversing the two steps would lock it too. TemplateGrid
            // must be set before this runs.
            for (int i = 0; i < TemplateGrid.Columns.Count; i++)
            {
                TemplateGrid.Columns[i].IsReadOnly = true;
            }
            TemplateGrid.Columns["Expression"].IsReadOnly = false;
        }

        /// <summary>编辑列计算式命令</summary>
        public ICommand ExpressionEditCommand { get; private set; }

        /// <summary>失去焦点后可编辑命令</summary>
        public ICommand LostFocusCommand { get; private set; }

        /// <summary>显示计算式列命令</summary>
        public ICommand ShowMethodCommand { get; private set; }
        #endregion

        #region 命令执行
        /// <summary>增加方案</summary>
        protected abstract void AddTemplateCommandExecute();

        /// <summary>复制方案</summary>
        protected abstract void CopyTemplateCommandExecute();

        /// <summary>增加方法</summary>
        protected abstract void AddMethodCommandExecute();

        /// <summary>删除方法</summary>
        protected abstract void DeleteMethodCommandExecute();

        /// <summary>编辑计算式</summary>
        protected abstract void ExpressionEditCommandExecute();

        /// <summary>失去焦点</summary>
        protected abstract void LostFocusCommandExecute();

        /// <summary>显示计算式列</summary>
        protected abstract void ShowMethodCommandExecute();
        #endregion

        #region 命令创建
        /// <summary>初始化命令</summary>
        protected MethodViewModeBase()
        {
        }
        #endregion

        #region 工具
        /// <summary>结束方案的编辑状态</summary>
        protected void ClearTemplates()
        {
            // Templates must be non-null here; unlike ClearMethods there is no null check.
            foreach (var v in Templates)
            {
                if (v.IsEditMode)
                {
                    // Name is set before the loop reaches the next template, so the next
                    // GetUniqueName call sees it. Two templates in edit mode therefore get
                    // distinct names, such as 方案1 and then 方案2 when both are free.
                    string uniqueName = GetUniqueName();
                    v.Name = v.EditName = uniqueName;
                    v.IsEditMode = false;
                }
            }
        }

        /// <summary>结束方法的编辑状态</summary>
        protected void ClearMethods()
        {
            if (null != Methods)
            {
                foreach (var v in Methods)
                {
                    if (v.IsEditMode)
                    {
                        // The name is checked only against Templates, not against Methods, so two
                        // methods ended in one pass can get the same name.
                        string uniqueName = GetUniqueName();
                        v.Name = v.EditName = uniqueName;
                        v.IsEditMode = false;
                    }
                }
            }
        }

        /// <summary>获取唯一名</summary>
        /// <returns></returns>
        protected string GetUniqueName()
        {
            // Counts up from 1 until no template has that exact name. For example, with 方案1 and
            // 方案3 taken, it returns 方案2. Templates must be non-null.
            int index = 1;
            string uniqueName;
            while (true)
            {
                uniqueName = "方案" + index.ToString();
                var result = Templates.FirstOrDefault(q => q.Name == "方案" + index.ToString());
                if (null == result)
                {
                    break;
                }
                ++index;
            }
            return uniqueName;
        }

        /// <summary>获取名称</summary>
        /// <returns></returns>
        protected string GetComponentName(ComponentType componentType)
        {
            // Assumes the owner window's content is a TabControl with a selected tab; any other
            // content fails the cast, and SelectedIndex -1 fails the item lookup.
            var tabControl = (TabControl)(OwnerWindow.Content);
            var item = (TabItem)tabControl.Items[tabControl.SelectedIndex];
            var tabHeader = item.Header;
            string componentTypeName="";
            // The three custom component types take their name from the selected tab's header.
            // Every other type is looked up through ComponentGroupManager, which is filled by MEF
            // import and must be composed before this call.
            if (componentType == ComponentType.ZiDingYiDian || componentType == ComponentType.ZiDingYiXian || componentType == ComponentType.ZiDingYiMian)
                componentTypeName = tabHeader.ToString();
            else
                componentTypeName = ComponentGroupManager.GetComponent(componentType).Name;
            return componentTypeName;
        }

        /// <summary>获取计算器和转换窗口</summary>
        /// <returns>计算器和转换窗口</returns>
        protected System.Nullable<bool> ShowCalculatorAndConversionWindow(out string expression, out string sxs)
        {
            // The window comes from the MEF container, and its view model is read through the
            // window.
            var window = MefContainer.Container.GetExportedValue<CalculatorAndConversionWindow>();
            CalculatorAndConversionViewModel model = window.ViewModel;
            // The window's view model is set to the current component type and formula type before it
            // is shown.
            model.Initialize(CurrentComponentType, Sxlx);
            // ShowDialog blocks until the window closes and returns its nullable dialog result.
            var result = window.ShowDialog();
            // The calculation and conversion formulas are read back whatever the dialog result is, so callers should
            // check the returned value before they use them.
            expression = model.CalculatorFormula;
            sxs = model.ConversionFormula;
            return result;
        }

        /// <summary>设置子窗体的父窗体</summary>
        /// <param name="childWindow">子窗体</param>
        protected void ResizeChildWindow(Window childWindow)
        {
            // Only makes the application's main window the owner; the child window's size is not
            // changed.
            var parentWindow = (Window)Application.Current.MainWindow;
            childWindow.Owner = parentWindow;
        }
        #endregion

        /// <summary>当前方案类别</summary>
        public ComponentType CurrentComponentType { get; protected set; }

        /// <summary>算式类型</summary>
        public string Sxlx { get; protected set; }
    }
}
