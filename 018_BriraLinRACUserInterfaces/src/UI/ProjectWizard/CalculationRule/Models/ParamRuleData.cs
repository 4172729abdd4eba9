/*
 * Holds one parameter-rule row of a selectable tree. It keeps the original
 * ProjectParameterRuleItem behind a private setter, next to editable fields such as material,
 * position, remark, threshold and parameter value. Several display properties are computed on each
 * read from the original item: the rule text, the two readonly flags and the gray or white
 * background colors that follow from those flags. The setters here only store values. They raise
 * no notification and never touch IsChanged, which changes only through its own setter.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// 规则参数的一条数据
    /// </summary>
    public partial class ParamRuleData : BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode
    {
        /// <summary>
        /// member
        /// </summary>
        private ProjectParameterRuleItem _ParamRuleItem;
        /// <summary>
        /// Starts false and is not updated by any other setter in this class.
        /// </summary>
        private bool _isChanged = false;
        private string _material;    //节点材料
        private string _position;    //规则部位
        private string _remark;    //备注
        private string _ruleExplain; //规则说明
        private IList<string> _ruleDetail;  //规则详解
        private int _id;  //id值
        private bool _isSelected;
        private string _textBlockVisibilityStyle;
        private string _comboBoxVisibilityStyle;
        private int _Index;
        private double _thresholdValue; //阈值
        private double _paramValue;  //参数
        /// <summary>
        /// 解析规则构造
        /// </summary>
        public ParamRuleData()
        {

        }
        #region 原始规则字段，不允许修改
        /// <summary>
        /// Only the constructor that takes an item assigns this. After the parameterless
        /// constructor it stays null, and the readonly flags and colors below dereference it.
        /// </summary>
        public ProjectParameterRuleItem ParamRuleItem
        {
            get { return _ParamRuleItem; }
            private set { _ParamRuleItem = value; }
        }
        #endregion
        /// <summary>
        /// There is no null check, so passing null leaves the same state as the parameterless
        /// constructor.
        /// </summary>
        public ParamRuleData(ProjectParameterRuleItem paramRuleItem)
        {
            _ParamRuleItem = paramRuleItem;
        }
        #region 非原始规则字段，允许修改
        /// <summary>
        /// 标示该条记录是否被修改过
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        /// <summary>
        /// 节点材料
        /// </summary>
        public string Material
        {
            get { return _material; }
            set { _material = value; }
        }

        /// <summary>
        /// 规则部位
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 规则说明
        /// </summary>
        public string RuleExplain
        {
            get { return _ruleExplain; }
            set { _ruleExplain = value; }
        }
        /// <summary>
        /// 规则详解
        /// </summary>
        public IList<string> RuleDetail
        {
            get { return _ruleDetail; }
            set { _ruleDetail = value; }
        }
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 是否备选项
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// textblock的可见性
        /// </summary>
        public string TextBlockVisibilityStyle
        {
            get
            {
                return _textBlockVisibilityStyle;
            }
            set
            {
                _textBlockVisibilityStyle = value;
            }
        }
        /// <summary>
        /// combobox的可见性
        /// </summary>
        public string ComboBoxVisibilityStyle
        {
            get
            {
                return _comboBoxVisibilityStyle;
            }
            set
            {
                _comboBoxVisibilityStyle = value;
            }
        }

        /// <summary>
        /// Stored as given, with no range check against any list.
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set
            {
                _Index = value;

            }
        }
        #endregion
        #region auxiliary operation
        /// <summary>
        /// 阈值
        /// </summary>
        public double ThresholdValue
        {
            // The readonly flags do not guard this setter or ParamValue's. IsThresholdReadonly and
            // IsParamReadonly affect only the background colors, so any caller can still write
            // these values.
            get { return _thresholdValue; }
            set { _thresholdValue = value; }
        }
        /// <summary>
        /// 参数
        /// </summary>
        public double ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }
        /// <summary>
        /// The name of the file the rule is exported to.
        /// </summary>
        public string ExportFileName { get; set; }

        /// <summary>
        /// 当前规则
        /// </summary>
        public string CurrentRule
        {
            // Recomputed on every read. Only ParamRuleItem is passed in, so values edited on this
            // object, such as ThresholdValue or ParamValue, are not part of the input.
            get { return ProjectParameterRuleManger.ConverToRuleString(ParamRuleItem); }
        }
        /// <summary>
        /// 是否可设置参数
        /// </summary>
        public bool IsParamReadonly
        {
            get
            {
                // True only when the item's flag equals ParamRuleType.Yes; any other value counts
                // as editable.
                return ParamRuleItem.IsParamReadonly == ParamRuleType.Yes;
            }
        }
        /// <summary>
        /// 是否可修改阈值
        /// </summary>
        public bool IsThresholdReadonly
        {
            get
            {
                return ParamRuleItem.IsThresholdReadonly == ParamRuleType.Yes;
            }
        }
        /// <summary>
        /// 参数背景颜色
        /// </summary>
        public string ParamBackColor
        {
            get
            {
                // Example: an item whose IsParamReadonly is ParamRuleType.Yes gives "LightGray",
                // and any other value gives "White".
                return IsParamReadonly ? "LightGray" : "White";
            }
        }
        /// <summary>
        /// 阈值背景颜色
        /// </summary>
        public string ThresholdBackColor
        {
            get
            {
                // Same mapping as ParamBackColor, but driven by the threshold flag.
                return IsThresholdReadonly ? "LightGray" : "White";
            }
        }
        #endregion
    }
}
