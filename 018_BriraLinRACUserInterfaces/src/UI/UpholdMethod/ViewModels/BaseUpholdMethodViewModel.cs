/*
 * Base view model for a method-library screen that switches between two library sources, dll and
 * user (IsDeLib), and two method modes, graph and parameter, chosen by a display string. The
 * constructor first sets the start state with _isInit raised, then wires each command to an
 * abstract or virtual handler that subclasses implement. Subclasses expose the active tree through
 * ComponentTreeDatas and keep per-source, per-mode trees in four protected lists, which
 * ResetTreeDatas clears after taking a snapshot. The selected-node lookup, the default-method
 * check and the node-changed event all read the selection from the active tree.
 */
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.ViewModels
{
    using System.Collections.Generic;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using System.Linq;
    using Microsoft.Win32;
    using System;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
    using Microsoft.Practices.Prism.ViewModel;
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels;
    using BriraLin.RAC.Common.Extension;
    using System.Linq.Expressions;

    /// <summary>
    /// 基础计算方法库ViewModel
    /// </summary>
    /// <typeparam name="TComponent">参数化库组件，数据库组件，关联规则库模型节点类型</typeparam>
    public abstract class BaseUpholdMethodViewModel<TComponent> : NotificationObject where TComponent : ComponentTreeNodeBase
    {
        #region 字段

        /// <summary>
        /// 关联规则库模型节点修改事件
        /// </summary>
        public event EventHandler<TemplateEventArgs<TComponent>> TreeNodeChangedEvent;

        /// <summary>
        /// 当方法库被设为默认方法时触发事件
        /// </summary>
        public event Func<bool, bool> DefaultMethodCheckedEvent;
        #endregion

        #region IsInit
        /// <summary>
        /// 方法类型字符串集合
        /// </summary>
        protected readonly IList<string> _methodModeStrList = new List<string> { ResourceContext.Resources.GetValue("Value_MethodType_Dynamic"), ResourceContext.Resources.GetValue("Value_MethodType_Parameter") };

        /// <summary>
        /// 是否是dll方法库
        /// </summary>
        protected bool _isDeLib;

        /// <summary>
        /// Abstract, so the setter and anything it triggers live in the subclass. Init_ViewModel
        /// assigns it from the base constructor, before the derived constructor body has run.
        /// </summary>
        public abstract bool IsDeLib { get; set; }

        /// <summary>
        /// 当前方法库类型
        /// </summary>
        public abstract string CurrentMethodModeStr { get; set; }

        /// <summary>
        /// 实时的区分方法库记录
        /// </summary>
        protected IList<TComponent> _preTreeDatas;

        /// <summary>
        /// dll方法库 参数化库 模型树数据集合
        /// </summary>
        protected IList<TComponent> _deLibParamTreeDatas;

        /// <summary>
        /// 用户方法库 参数化库 模型树数据集合
        /// </summary>
        protected IList<TComponent> _userLibParamTreeDatas;

        /// <summary>
        /// dll方法库 关联规则库 模型树数据集合
        /// </summary>
        protected IList<TComponent> _deLibGraphTreeDatas;

        /// <summary>
        /// 用户方法库 关联规则库 模型树数据集合
        /// </summary>
        protected IList<TComponent> _userLibGraphTreeDatas;

        /// <summary>
        /// 是否进行初始化方法库操作
        /// </summary>
        protected bool _isInit;

        /// <summary>
        /// 是否需要触发方法库变化
        /// </summary>
        protected bool _isNeedRaise;

        /// <summary>
        /// 当前方法库类型模型树数据集合
        /// </summary>
        public abstract IList<TComponent> ComponentTreeDatas { get; }

        /// <summary>
        /// 初始化当前方法库状态为dll方法库和关联规则库
        /// </summary>
        private void Init_ViewModel()
        {
            // The flag is true only for the assignments in this block and is cleared right after,
            // so code reading _isInit can tell construction-time assignments from later ones.
            this._isInit = true;
            this.IsDeLib = true;
            // Index 0 is the dynamic-type string, which MethodMode maps to MethodMode_Graph, so
            // the screen starts as dll library plus graph mode.
            this.CurrentMethodModeStr = this.MethodModeStrList[0];
            // Raised explicitly here, so the view is notified whatever the overriding setter does.
            this.RaisePropertyChanged("CurrentMethodModeStr");
            this._isInit = false;
        }
        #endregion

        #region event

        /// <summary>
        /// 触发关联规则库模型节点修改事件方法
        /// </summary>
        public void RaiseTreeNodeChanged()
        {
            // Fires only when someone has subscribed. The arguments carry the selected node, which
            // may be null, plus the current mode and source.
            if (this.TreeNodeChangedEvent != null)
                this.TreeNodeChangedEvent(this, new TemplateEventArgs<TComponent>(this.GetSelectedNode(), this.MethodMode, this.IsDeLib));
        }

        /// <summary>
        /// 触发方法库为默认方法库的事件方法
        /// </summary>
        protected void RaiseDefaultMethodChecked()
        {
            // The handler gets the current value, and its return replaces it, so a handler can
            // refuse the change by returning false. With several subscribers, only the last one's
            // return value is kept.
            if (this.DefaultMethodCheckedEvent != null)
                this.IsDefaultMethod = this.DefaultMethodCheckedEvent(IsDefaultMethod);
        }
        #endregion

        #region constructor

        /// <summary>
        /// 构造方法
        /// </summary>
        public BaseUpholdMethodViewModel()
        {
            // Must be true before any command runs, because DoDefaultMethodCheckCommand does
            // nothing while this is false.
            this._isNeedRaise = true;
            // Init_ViewModel runs before Init_Commands, so the command properties are still null
            // while the initial state is being set.
            this.Init_ViewModel();
            this.Init_Commands();
        }
        #endregion      
        
        #region property

        #region 界面逻辑判断
        /// <summary>
        /// 是否选用的是用户方法库
        /// </summary>
        public bool IsUserLib { get; protected set; }

        #region IsDefaultMethod
        /// <summary>
        /// 方法库是否是默认方法库
        /// </summary>
        bool _isDefaultMethod;

        /// <summary>
        /// 方法库是否为默认方法库属性
        /// </summary>
        public bool IsDefaultMethod 
        {
            get { return _isDefaultMethod; }
            // Raises the notification on every assignment, even when the value does not change.
            set { _isDefaultMethod = value; this.RaisePropertyChanged("IsDefaultMethod"); }
        }
        #endregion

        /// <summary>
        /// 关联规则图界面配置是否可用属性
        /// </summary>
        public bool IsDefaultMethodEnable 
        {
            get
            {
                // True only for the dll library in graph mode. For example, the user library in
                // graph mode gives false. No change notification is raised for this property here.
                return this.IsDeLib && this.MethodMode == MethodMode.MethodMode_Graph;
            }
        }

        /// <summary>
        /// 参数化库界面导入节点是否可用属性,true不可用
        /// </summary>
        public bool IsImport { get; protected set; }

        /// <summary>
        /// 当参数化库-用户方法库界面转换到参数化库-dll方法库界面时，当前界面上选取的节点为用户方法库下的节点，则这个属性会被设为true，
        /// 用于判断选取的节点是否可注册到dll方法库
        /// </summary>
        public bool IsRadioButtonChanged { get; protected set; }
        #endregion

        #region 通用属性

        /// <summary>
        /// 方法类型字符串集合属性
        /// </summary>
        public IList<string> MethodModeStrList
        {
            // Order matters: MethodMode treats only the string at index 0 as graph mode.
            get { return this._methodModeStrList; }
        }

        /// <summary>
        /// 导入当前节点是否可用判断
        /// </summary>
        public bool CanImportCurrentNode 
        {
            // True only when a node is selected and it has no children. A null selection gives
            // false.
            get { return this.CurrentTreeNode != null && this.CurrentTreeNode.Children.Count == 0; }
        }

        /// <summary>
        /// 导入方法客户端筛选文件名
        /// </summary>
        protected string ImportFilterName
        {
            get
            {
                // Fills the localized format string with the zip extension's description and name
                // to build the dialog filter.
                return string.Format(ResourceContext.Resources.GetValue("Value_Filter_32"),
                    ExtensionManager.GetExtensionDescription(FileExtensionType.Zip),
                    ExtensionManager.GetExtensionName(FileExtensionType.Zip));
            }
        }

        /// <summary>
        /// 导入方法对话框标题
        /// </summary>
        protected string FilePath
        {
            // Returns a fixed literal rather than a resource lookup.
            get { return "打开方式"; }
        }

        /// <summary>
        /// 方法库类型(参数化库或关联规则库)
        /// </summary>
        public MethodMode MethodMode
        {
            get
            {
                // Compares display strings. Only the index-0 string gives MethodMode_Graph; any
                // other value, null included, gives MethodMode_Parameter.
                return this.CurrentMethodModeStr == this._methodModeStrList[0] ? MethodMode.MethodMode_Graph : MethodMode.MethodMode_Parameter;
            }
        }

        /// <summary>
        /// 当前选中节点
        /// </summary>
        public TComponent CurrentTreeNode { get; set; }

        /// <summary>
        /// 获取当前方法库所有节点中被选中节点
        /// </summary>
        public TComponent GetSelectedNode()
        {
            // TComponent is a class type, so the default is null. An empty tree, or no root with a
            // selection, returns null.
            TComponent selectedNode = default(TComponent);
            foreach (TComponent item in this.ComponentTreeDatas)
            {
                // Roots are checked in order, and the first one with a non-null SelectedNode ends
                // the search.
                if (item.SelectedNode != null)
                {
                    // If that node is not a TComponent, the cast gives null. The loop still
                    // breaks, so null is returned.
                    selectedNode = item.SelectedNode as TComponent;
                    break;
                }
            }
            return selectedNode;
        }

        /// <summary>
        /// 重置模型树集合
        /// </summary>
        protected void ResetTreeDatas()
        {

            // Takes a new list holding the same node objects, so the current roots survive later
            // replacement of ComponentTreeDatas.
            this._preTreeDatas = new List<TComponent>(this.ComponentTreeDatas);
            // All four per-source, per-mode caches are dropped together, so none of them stays out
            // of step with the snapshot.
            this._deLibGraphTreeDatas = null;
            this._deLibParamTreeDatas = null;
            this._userLibGraphTreeDatas = null;
            this._userLibParamTreeDatas = null;
        }
        #endregion
        #endregion
        #region 界面逻辑命令

        /// <summary>
        /// 方法类型单选按钮状态改变命令属性
        /// </summary>
        public ICommand RadioButtonCheckedCommand{ get; private set; }

        /// <summary>
        /// 默认方法库勾选框状态切换命令属性
        /// </summary>
        public ICommand DefaultMethodCheckCommand { get; private set; }

        /// <summary>
        /// 方法单选按钮状态改变命令
        /// </summary>
        protected abstract void DoRadioButtonCheckedCommand();

        /// <summary>
        /// 默认方法库勾选框状态切换命令方法
        /// </summary>
        protected virtual void DoDefaultMethodCheckCommand()
        {
            // Reads the selection from the active tree at the moment the checkbox changes.
            TComponent node = this.GetSelectedNode();
            // Only a selected leaf node, with raising enabled, triggers the event. Otherwise
            // IsDefaultMethod keeps whatever the binding set.
            if (node != null && node.Children.Count == 0 && this._isNeedRaise)
            {
                this.RaiseDefaultMethodChecked();
            }
        }
        #endregion

        #region 

        /// <summary>
        /// 导入当前选择节点方法命令属性
        /// </summary>
        public ICommand ImportCurrentNodeCommand { get; private set; }

        /// <summary>
        /// 导入当前选择节点方法命令方法
        /// </summary>
        protected abstract void DoImportCurrentNodeCommand();

        #region 导入

        #region 导入方法相关

        /// <summary>
        /// 导入所有子节点方法命令属性
        /// </summary>
        public ICommand ImportAllNodesCommand { get; private set; }

        /// <summary>
        /// 导入所有子节点方法命令方法
        /// </summary>
        protected abstract void DoImportAllNodesCommand();

        /// <summary>
        /// 清除当前节点和子节点后导入节点方法命令属性
        /// </summary>
        public ICommand ClearAndImportAllNodesCommand { get; private set; }

        /// <summary>
        /// 清除当前节点和子节点后导入节点方法命令方法
        /// </summary>
        protected abstract void DoClearAndImportAllNodesCommand();

        /// <summary>
        /// 保存方法命令属性
        /// </summary>
        public ICommand SaveMethodQdToDeCommand { get; protected set; }
        #endregion

        #endregion 

        #region 恢复和导出

        /// <summary>
        /// 恢复dll方法库公式数据命令属性
        /// </summary>
        public ICommand RecoverCommand { get; private set; }

        /// <summary>
        /// 恢复dll方法库公式数据命令方法，只对关联规则库有效
        /// </summary>
        protected abstract void DoRecoverCommand();

        /// <summary>
        /// 导出方法命令属性
        /// </summary>
        public ICommand ExportCommand { get; private set; }

        /// <summary>
        /// 导出方法命令方法
        /// </summary>
        protected abstract void DoExportCommand();
        #endregion     

        /// <summary>
        /// 初始化命令对象
        /// </summary>
        private void Init_Commands()
        {
            // No canExecute delegate is given, so each command is always executable. Binding to
            // the abstract or virtual methods means the subclass overrides are what run.
            this.RadioButtonCheckedCommand = new DelegateCommand(this.DoRadioButtonCheckedCommand);
            this.DefaultMethodCheckCommand = new DelegateCommand(this.DoDefaultMethodCheckCommand);
            this.ImportCurrentNodeCommand = new DelegateCommand(this.DoImportCurrentNodeCommand);
            this.ImportAllNodesCommand = new DelegateCommand(this.DoImportAllNodesCommand);
            this.ClearAndImportAllNodesCommand = new DelegateCommand(this.DoClearAndImportAllNodesCommand);
            this.RecoverCommand = new DelegateCommand(this.DoRecoverCommand);
            this.ExportCommand = new DelegateCommand(this.DoExportCommand);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 设置newNodes的IsSelect、IsExpand属性，该属性对应当前选中的节点和节点的模型树展开状态
        /// </summary>
        /// <param name="newNodes">新的数据集合</param>
        /// <param name="nodes">原有数据集合</param>
        protected void SetTreeState(IList<TComponent> newNodes, IList<TComponent> nodes)
        {
            // Carries expanded and selected state from old nodes to new ones matched by name at
            // the same level. New nodes with no match keep their own state.
            foreach (var n in newNodes)
            {
                // Each new node is compared with every old node. With duplicate names, each match
                // is applied in turn, so the last matching old node wins.
                foreach (var o in nodes)
                {
                    if (n.NodeName.Equals(o.NodeName))
                    {
                        // Two nodes match when both are roots, or when their parents have equal
                        // names. Only the immediate parent's name is compared, not the full path.
                        // For example, new A under P matches old A under P, but not a root A.
                        if ((n.Parent != null && o.Parent != null && (n.Parent as TComponent).NodeName.Equals((o.Parent as TComponent).NodeName)) || (n.Parent == null && o.Parent == null))
                        {
                            n.IsExpanded = o.IsExpanded;
                            n.IsSelected = o.IsSelected;
                            // Recursion only goes into the children of a matched pair. OfType
                            // keeps just the TComponent children on each side before matching.
                            SetTreeState(n.Children.OfType<TComponent>().ToList(), o.Children.OfType<TComponent>().ToList());
                        }
                    }
                }
            }
        }
        #endregion
    }
}
