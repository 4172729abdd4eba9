using System.ComponentModel;

namespace BriraLin.RAC.Core.DB.ModelCheck
{
    /// <summary>
    /// 定义导入到模型检查中检查规则数据对象类
    /// </summary>
    public class ModelCheckData
    {
        #region Fields
        /// <summary>
        /// Fields are plain backing stores with no validation; null strings and any double,
        /// including zero or negative, are kept as given.
        /// </summary>
        private string _checkItem;               //检查项
        private string _code;                    //代码
        /// <summary>
        /// IsChecked and Enable are separate flags, so a rule can be selected while not enabled, or
        /// the reverse.
        /// </summary>
        private bool _isChecked;                 //是否选中
        private string _category;                //分类
        private bool _enable;                    //有效
        private string _description;             //描述
        /// <summary>
        /// Accuracy is stored without range checks; IsReadOnly only describes whether this value
        /// may be edited, and nothing in this class stops a setter call.
        /// </summary>
        private double _accuracy;                //精度
        private bool _isReadOnly;                //是否为只读
        private string _accuracyExplanation;     //精度说明

        #endregion

        /// <summary>
        /// 检查项的名称
        /// </summary>
        public string CheckItem { get { return _checkItem; } set { _checkItem = value; } }

        /// <summary>
        /// 规则的代码
        /// </summary>
        public string Code { get { return _code; } set { _code = value; } }

        /// <summary>
        /// 是否选中该项
        /// </summary>
        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; } }

        /// <summary>
        /// 检查项分类的名称
        /// </summary>
        public string Category { get { return _category; } set { _category = value; } }

        /// <summary>
        /// 该项是否有效
        /// </summary>
        public bool Enable { get { return _enable; } set { _enable = value; } }

        /// <summary>
        /// 检查项的描述
        /// </summary>
        public string Description { get { return _description; } set { _description = value; } }

        /// <summary>
        /// 检查项的精度值
        /// </summary>
        public double Accuracy { get { return _accuracy; } set { _accuracy = value; } }

        /// <summary>
        /// 精度设置值是否可修改
        /// </summary>
        public bool IsReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; } }

        /// <summary>
        /// 精度设置值的说明
        /// </summary>
        public string AccuracyExplanation { get { return _accuracyExplanation; } set { _accuracyExplanation = value; } }

    }
}
