using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Utils;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels
{
    /// <summary>
    /// 表达式模型
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class ExpressionViewModel : NotificationObject
    {
        private string _ZhuangJiVisibility;
        private string _MiddleVisibility;
        private IList<PropertyData> _propertyDatas;
        private IList<PropertyData> _systemDatas;
        private IList<MiddleTreeNode> _middleTreeDatas;
        private IList<PropertyData> _middleListDatas;
        private IList<PropertyData> _zhuangjiDatas;
        private int _selectedPropertyIndex;
        private int _selectedSystemIndex;
        private int _selectedZhuangJiIndex;
        private PropertyData _selectedMiddleItem;

        public ExpressionViewModel()
        {
            // The commands are created once per instance. Since the export is NonShared, every
            // import gets its own view model and command set.
            PropertyDoubleClickCommand = new DelegateCommand(OnPropertyDoubleClick);
            MiddleDoubleClickCommand = new DelegateCommand(OnMiddleDoubleClick);
            ZhuangJiDoubleClickCommand = new DelegateCommand(OnZhuangJiDoubleClick);
            SystemDoubleClickCommand = new DelegateCommand(OnSystemDoubleClick);
            TreeSelectionChangedCommand = new DelegateCommand(OnTreeSelectionChanged);
            DoubleClickEvent += OnFormulaPick;
        }

        #region ==属性定义==
        /// <summary>
        /// 当前用户模式：简单模式和高级模式
        /// </summary>
        public UserMode UserMode { get; set; }

        /// <summary>
        /// 当前属性设置的对象类型
        /// </summary>
        public ComponentType CurrentComponent { get; private set; }

        /// <summary>
        /// 配属类型，用于保存类型的配属情况
        /// </summary>
        public string Sxlx { get; private set; }

        /// <summary>
        /// 规则管理
        /// </summary>
        [Import]
        public IRuleManager CalRuleManage { get; set; }

        /// <summary>
        /// 表达式相关数据库
        /// </summary>
        [Import]
        public IExpressionDataService ExpressionDataService { get; set; }

        public string ZhuangJiVisibility
        {
            get
            {
                return _ZhuangJiVisibility;
            }
            set
            {
                _ZhuangJiVisibility = value;
                RaisePropertyChanged("ZhuangJiVisibility");
            }
        }




        public string MiddleVisibility
        {
            get
            {
                return _MiddleVisibility;
            }
            set
            {
                _MiddleVisibility = value;
                RaisePropertyChanged("MiddleVisibility");
            }
        }

        /// <summary>
        /// 属性数据集合
        /// </summary>
        public IList<PropertyData> PropertyDatas
        {
            get
            {
                return _propertyDatas;
            }
            set
            {
                _propertyDatas = value;
                RaisePropertyChanged("PropertyDatas");
            }
        }

        /// <summary>
        /// 系统数据集合
        /// </summary>
        public IList<PropertyData> SystemDatas
        {
            get
            {
                return _systemDatas;
            }
            set
            {
                _systemDatas = value;
                RaisePropertyChanged("SystemDatas");
            }

        }


        /// <summary>
        /// 中间的树的集合
        /// </summary>
        public IList<MiddleTreeNode> MiddleTreeDatas
        {
            get
            {
                return _middleTreeDatas;
            }
            set
            {
                _middleTreeDatas = value;
                RaisePropertyChanged("MiddleTreeDatas");
            }
        }


        /// <summary>
        /// 中间的 list集合
        /// </summary>
        public IList<PropertyData> MiddleListDatas
        {
            get
            {
                return _middleListDatas;
            }
            set
            {
                _middleListDatas = value;
                RaisePropertyChanged("MiddleListDatas");
            }
        }

        /// <summary>
        /// 装机位置列表
        /// </summary>
        public IList<PropertyData> ZhuangJiDatas
        {
            get
            {
                return _zhuangjiDatas;
            }
            set
            {
                _zhuangjiDatas = value;
                RaisePropertyChanged("ZhuangJiDatas");
            }
        }

        /// <summary>
        /// 选择的参数值的索引
        /// </summary>
        public int SelectedPropertyIndex
        {
            get
            {
                return _selectedPropertyIndex;
            }
            set
            {
                _selectedPropertyIndex = value;
                RaisePropertyChanged("SelectedPropertyIndex");
            }
        }

        /// <summary>
        /// 选择的系统的索引
        /// </summary>
        public int SelectedSystemIndex
        {
            get
            {
                return _selectedSystemIndex;
            }
            set
            {
                _selectedSystemIndex = value;
                RaisePropertyChanged("SelectedSystemIndex");
            }

        }

        /// <summary>
        /// 选择的位置索引
        /// </summary>
        public int SelectedZhuangJiIndex
        {
            get
            {
                return _selectedZhuangJiIndex;
            }
            set
            {
                _selectedZhuangJiIndex = value;
                RaisePropertyChanged("SelectedZhuangJiIndex");
            }
        }

        /// <summary>
        /// 选择的属性行
        /// </summary>
        public PropertyData SelectedPropertyItem
        {
            get
            {
                // Any index outside the list, including -1, yields null instead of throwing.
                if (SelectedPropertyIndex >= 0 && SelectedPropertyIndex < PropertyDatas.Count)
                {
                    return PropertyDatas[SelectedPropertyIndex];
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// 选择的系统行
        /// </summary>
        public PropertyData SelectedSystemItem
        {
            get
            {
                // Out-of-range indexes give null, the same as for properties.
                if (SelectedSystemIndex >= 0 && SelectedSystemIndex < SystemDatas.Count)
                {
                    return SystemDatas[SelectedSystemIndex];
                }
                else
                {
                    return null;
                }

            }
        }
        /// <summary>
        /// 选择的装机类型行
        /// </summary>
        public PropertyData SelectedZhuangJiItem
        {
            get
            {
                // Out-of-range indexes give null, the same as for properties.
                if (SelectedZhuangJiIndex >= 0 && SelectedZhuangJiIndex < ZhuangJiDatas.Count)
                {
                    return ZhuangJiDatas[SelectedZhuangJiIndex];
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 选择的专业中间行
        /// </summary>
        public PropertyData SelectedMiddleItem
        {
            get
            {
                // With nothing picked yet, the first root of the tree stands in for the selection;
                // leaves are returned as they are.
                var item = _selectedMiddleItem;

                if (item == null)
                {
                    item = MiddleTreeDatas[0];
                    return item;

                }

                if (item.IsLeaf)
                {
                    return item;
                }
                // A branch resolves to a leaf by always following its first child, so picking a
                // branch acts as picking its first leaf underneath.
                while (true)
                {
                    item = (item as MiddleTreeNode).NodeToItems[0];
                    if (item == null)
                    {
                        return null;
                    }
                    if (item.IsLeaf == true)
                    {
                        return item;
                    }
                }
            }
            set
            {
                _selectedMiddleItem = value;
            }
        }
        #endregion

        #region ==属性初始化==
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize(ComponentType type, string configKey, UserMode userMode, bool isCore)
        {
            // 设置当前的构件类型
            CurrentComponent = type;
            // The configuration key is the type's kind (属性类型); a null key keeps whatever Sxlx this
            // instance already had, so reusing the model across types can carry the old value.
            if (configKey != null)
            {
                Sxlx = configKey;
            }
            // 记录界面模式，是简易还是高级
            UserMode = userMode;

            // 给三个树赋值
            PropertyDatas = ExpressionDataService.GetPropertyDatas(type, Sxlx, false);

            SystemDatas = ExpressionDataService.GetSystemDatas();
            // 装机位置                
            if (ExpressionDataService.GroupManager.GetComponent(type).ComponentTypeCode == "100100014009004002002")
            {
                ZhuangJiDatas = new List<PropertyData>();
                ZhuangJiVisibility = ModelVisibility.Collapsed;
            }
            else
            {
                // This filter reads PropertyDatas, so the property list must be loaded first.
                // Installation positions are the property rows whose parent is ZHUANG_JI.
                ZhuangJiDatas = PropertyDatas.Where(m => m.ParentCode == PublicString.ZHUANG_JI).ToList<PropertyData>();
                ZhuangJiVisibility = ModelVisibility.Visible;
            }

            // The tree is built from the same Sxlx as the property list, so both reflect one
            // configuration type.
            MiddleTreeDatas = ExpressionDataService.GetTreeNode(type, Sxlx);

            MiddleVisibility = ModelVisibility.Visible;
        }

        #endregion

        #region ==命令==
        /// <summary>
        /// 属性设置的命令
        /// </summary>
        public ICommand PropertyDoubleClickCommand
        {
            get;
            private set;
        }



        /// <summary>
        /// 中间树选择的命令
        /// </summary>
        public ICommand MiddleDoubleClickCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 装机位置的命令
        /// </summary>
        public ICommand ZhuangJiDoubleClickCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 系统的命令
        /// </summary>
        public ICommand SystemDoubleClickCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 定义一个用于改变界面关系表达式区域的命令
        /// </summary>
        public ICommand TreeSelectionChangedCommand
        {
            get;
            private set;
        }


        /// <summary>
        /// 改变选择的属性
        /// </summary>
        private void OnPropertyDoubleClick()
        {
            // An index of -1 means no row is selected; the handlers set it back to -1 after each
            // double-click.
            if (SelectedPropertyIndex == -1)
                return;
            PropertyDatas[SelectedPropertyIndex] = SelectedPropertyItem;
            if (SelectedPropertyItem != null)
                RaisePropertyChanged(SelectedPropertyItem.PropertyCode);
            // Clearing the index changes what SelectedPropertyItem returns from here on, so the
            // item is taken first.
            var item = SelectedPropertyItem;
            SelectedPropertyIndex = -1;
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(item);
            }


        }



        /// <summary>
        /// 改变选择的装机位置
        /// </summary>
        private void OnZhuangJiDoubleClick()
        {
            if (SelectedZhuangJiIndex == -1)
                return;

            ZhuangJiDatas[SelectedZhuangJiIndex] = SelectedZhuangJiItem;
            var item = SelectedZhuangJiItem;
            // After this reset, SelectedZhuangJiItem reads null, so the notice below tells
            // bindings the selection is gone.
            SelectedZhuangJiIndex = -1;
            RaisePropertyChanged("SelectedZhuangJiItem");

            if (SelectedZhuangJiItem != null)
                RaisePropertyChanged(SelectedZhuangJiItem.PropertyCode);
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(item);
            }

        }

        /// <summary>
        /// 改变选择的系统
        /// </summary>
        private void OnSystemDoubleClick()
        {
            if (SelectedSystemIndex == -1)
                return;
            SystemDatas[SelectedSystemIndex] = SelectedSystemItem;
            var item = SelectedSystemItem;
            SelectedSystemIndex = -1;
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(item);
            }
        }


        /// <summary>
        /// 改变选择的专业中间项
        /// </summary>
        private void OnMiddleDoubleClick()
        {
            // Only a resolved leaf is passed on; a null result from the getter stops here.
            if (SelectedMiddleItem == null || SelectedMiddleItem.IsLeaf == false)
            {
                return;
            }



            if (SelectedMiddleItem.HashParentCode(SelectedMiddleItem, PublicString.ZHUANG_JI))
            {
                // A leaf named "其它" ends the handler here, so the double-click callback is not
                // invoked for it.
                if (SelectedMiddleItem.PropertyName == "其它")
                {
                    return;
                }

                if (CurrentComponent != null)
                {
                    // The installation property's own slot in the installation list has its code.
                    var zjwzData = ZhuangJiDatas.FirstOrDefault(m => m.PropertyCode == SelectedMiddleItem.PropertyCode);

                    // When no installation position has the built code, the list stays as it is,
                    // but the callback below still gets the item.
                    if (zjwzData != null)
                    {
                        int index = ZhuangJiDatas.IndexOf(zjwzData);
                        if (index != -1)
                        {
                            // The index is set before the swap so SelectedZhuangJiItem reads the
                            // new entry for the change notice, then it is cleared again.
                            SelectedZhuangJiIndex = index;
                            ZhuangJiDatas[index] = SelectedMiddleItem;
                            if (SelectedZhuangJiItem != null)
                                RaisePropertyChanged(SelectedZhuangJiItem.PropertyCode);
                            SelectedZhuangJiIndex = -1;
                            RaisePropertyChanged("SelectedZhuangJiItem");
                        }

                    }
                }

            }
            else
            {
                // Leaves outside the installation branch go to the property list when under
                // PROPERTY, and to the system list otherwise. Each goes into the slot at that
                // list's current selected index.
                if (SelectedMiddleItem.HashParentCode(SelectedMiddleItem, PublicString.PROPERTY))
                {
                    // No property row is selected after a property double-click: nothing is replaced.
                    if (SelectedMiddleItem != null && SelectedPropertyIndex != -1)
                    {
                        PropertyDatas[SelectedPropertyIndex] = SelectedMiddleItem;

                        RaisePropertyChanged(SelectedMiddleItem.PropertyCode);
                    }


                }
                else
                {
                    if (SelectedMiddleItem != null)
                    {
                        SystemDatas[SelectedSystemIndex] = SelectedMiddleItem;

                        RaisePropertyChanged(SelectedMiddleItem.PropertyCode);
                    }
                }

            }
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(SelectedMiddleItem);
            }


        }

        /// <summary>
        ///  装机专业中间选择
        /// </summary>
        private void OnZhuangJiMiddleSelected()
        {
            // This assumes a valid installation index is already set; unlike the double-click
            // handler, it does no -1 check.
            ZhuangJiDatas[SelectedZhuangJiIndex] = SelectedZhuangJiItem;
            var item = SelectedZhuangJiItem;
            SelectedZhuangJiIndex = -1;
            RaisePropertyChanged("SelectedZhuangJiItem");

            if (SelectedZhuangJiItem != null)
                RaisePropertyChanged(SelectedZhuangJiItem.PropertyCode);
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(item);
            }
        }

        /// <summary>
        /// 对选择区域发生变化的命令
        /// </summary>
        private void OnTreeSelectionChanged()
        {
            RaisePropertyChanged("MiddleTreeDatas");
            // The middle area collapses when no property row is selected. An installation-position
            // node overrides that below and shows it anyway.
            if (SelectedPropertyIndex == -1)
                MiddleVisibility = ModelVisibility.Collapsed;
            else
                MiddleVisibility = ModelVisibility.Visible;
            var node = SelectedMiddleItem;
            if (node.HashParentCode(node, PublicString.ZHUANG_JI))
            {
                // Hidden rather than Collapsed keeps the installation list's layout space while it
                // is not shown.
                ZhuangJiVisibility = ModelVisibility.Hidden;
                MiddleVisibility = ModelVisibility.Visible;
            }

        }

        #endregion

        #region ==事件==
        /// <summary>
        /// 数据发生修改时触发
        /// </summary>
        public event Action<PropertyData> DoubleClickEvent;
        #endregion

        #region ==方法==
        /// <summary>
        /// 获取满足条件的构件类型树数据: the first property group of the current component type.
        /// </summary>
        /// <returns>满足条件的构件类型树数据</returns>
        private MiddleTreeNode GetSatisfyTree()
        {
            return ExpressionDataService.GetTreeNode(this.CurrentComponent, this.Sxlx).FirstOrDefault();
        }

        /// <summary>
        /// 表达式是否存在: whether the component class of the code has properties to make
        /// expressions of.
        /// </summary>
        /// <param name="code">构件编码</param>
        /// <returns>true or false</returns>
        public bool IsSatisfyExist(string code)
        {
            // A type counts as having an expression only if it is found and has properties.
            ComponentClass tp = this.ExpressionDataService.GroupManager.GetComponent(code);
            if (tp == null || tp.Properties.Count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 判断指定的专业集合中是否含有满足配属条件的专业: whether a property code of the component class
        /// contains one of the codes.
        /// </summary>
        /// <param name="code">构件类型编码</param>
        /// <param name="tpCodes">专业集合</param>
        /// <returns>true or false</returns>
        public bool IsSatisfyExist(string code, IList<string> tpCodes)
        {
            ComponentClass ct = this.ExpressionDataService.GroupManager.GetComponent(code);
            if (ct == null || ct.Properties.Count == 0)
                return false;
            else
            {                
                // This is a substring match on the property codes, not equality. An empty tpCodes
                // list always gives false.
                foreach (string s in tpCodes)
                {
                    if (ct.Properties.Values.Any(p => p.Code != null && p.Code.Contains(s)) == true)
                        return true;
                }
                return false;
            }
        }
        #endregion

        #region ==公式编辑==
        private string _formual;
        private string _expressionItemName;
        private bool _isChecked;
        private bool _canEditFormula = true;

        /// <summary>
        /// What the formula edited is (a quantity formula or a condition).
        /// </summary>
        public ExpressionValueType ValueType { get; private set; }

        /// <summary>
        /// The title of the formula edited.
        /// </summary>
        public string ExpressionItemName
        {
            get { return _expressionItemName; }
            set { _expressionItemName = value; RaisePropertyChanged("ExpressionItemName"); }
        }

        /// <summary>
        /// The formula edited: an expression over the component's property codes, e.g. "TJ*1.05".
        /// </summary>
        public string Formual
        {
            get { return _formual; }
            set { _formual = value; RaisePropertyChanged("Formual"); RaisePropertyChanged("ExpressionBoxValue"); }
        }

        /// <summary>
        /// The formula as its box shows it (the same text as Formual).
        /// </summary>
        public string ExpressionBoxValue
        {
            get { return Formual; }
            set { Formual = value; }
        }

        /// <summary>
        /// Whether the formula editor was confirmed.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// The kind (属性类型) of the formula's component.
        /// </summary>
        public string LblType
        {
            get { return Sxlx; }
        }

        /// <summary>
        /// How the editor was left: true with a property picked (SelectedPropertyData), false with the
        /// typed formula, null when cancelled.
        /// </summary>
        public bool? RevitData { get; set; }

        /// <summary>
        /// The editor's caption.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// The units of the quantities the formula converts.
        /// </summary>
        public IList<string> Units { get; set; }

        /// <summary>
        /// Whether picked properties go into the formula (false while a conversion fixes it).
        /// </summary>
        public bool CanEditFormula
        {
            get { return _canEditFormula; }
            set { _canEditFormula = value; RaisePropertyChanged("CanEditFormula"); }
        }

        /// <summary>
        /// The property picked last.
        /// </summary>
        public PropertyData SelectedPropertyData { get; set; }

        /// <summary>
        /// A property picked: it is the selected property data and its code goes into the formula.
        /// </summary>
        private void OnFormulaPick(PropertyData item)
        {
            if (item == null)
            {
                return;
            }
            SelectedPropertyData = item;
            if (CanEditFormula)
            {
                Formual = (Formual ?? string.Empty) + item.PropertyCode;
            }
        }

        /// <summary>
        /// Starts editing a formula of the component type: its properties are listed and the formula
        /// shown.
        /// </summary>
        public void Initialize(ExpressionValueType valueType, ComponentType type, string formula, UserMode userMode)
        {
            ValueType = valueType;
            Initialize(type, null, userMode, false);
            Formual = formula ?? string.Empty;
            IsChecked = false;
            SelectedPropertyData = null;
        }

        /// <summary>
        /// Starts editing a formula over the lists already shown (or the lists given).
        /// </summary>
        public void Initialize(string formula, IList<PropertyData> propertyDatas, IList<PropertyData> systemDatas)
        {
            if (propertyDatas != null) PropertyDatas = propertyDatas;
            if (systemDatas != null) SystemDatas = systemDatas;
            Formual = formula ?? string.Empty;
            IsChecked = false;
            SelectedPropertyData = null;
        }

        /// <summary>
        /// A formula in its stored form: without blanks, property names replaced by their codes when
        /// names are given, in brackets when asked.
        /// </summary>
        public string ExpressionFormulaFormat(string formula, bool withBrackets, IDictionary<string, string> namesToCodes)
        {
            if (string.IsNullOrWhiteSpace(formula))
            {
                return formula;
            }
            var result = new string(formula.Where(c => !char.IsWhiteSpace(c)).ToArray());
            if (namesToCodes != null)
            {
                foreach (var pair in namesToCodes.OrderByDescending(p => p.Key.Length))
                {
                    result = result.Replace(pair.Key, pair.Value);
                }
            }
            return withBrackets ? "(" + result + ")" : result;
        }

        /// <summary>
        /// 乘法换算公式: the formula (the conversions picked, each already an expression of its quantity
        /// in the quota's unit) times each coefficient entered.
        /// </summary>
        public string CFZHGS(string formula, IList<string> conversions, IList<string> enteredValues)
        {
            if (string.IsNullOrEmpty(formula))
            {
                return formula;
            }
            var factors = (enteredValues ?? new List<string>()).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
            if (factors.Count == 0)
            {
                return formula;
            }
            var needsBrackets = formula.IndexOfAny(new[] { '+', '-' }) >= 0;
            return (needsBrackets ? "(" + formula + ")" : formula) + string.Concat(factors.Select(v => "*" + v.Trim()));
        }
        #endregion
    }
}
