namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models
{
    /// <summary>
    /// 工作量换算表数据
    /// </summary>
    public class ConversionData : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// One row of the quantity-conversion table: a property, its unit and the expression that
        /// converts it.
        /// </summary>
        private string m_PropertyName;

        /// <summary>
        /// 属性名
        /// </summary>
        public string PropertyName
        {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }

        private string m_PropertyCode;

        /// <summary>
        /// 属性代码
        /// </summary>
        public string PropertyCode
        {
            get { return m_PropertyCode; }
            set { m_PropertyCode = value; }
        }

        private string m_Unit;

        /// <summary>
        /// 工程量单位
        /// </summary>
        public string Unit
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }

        private string m_ConversionExpression;

        /// <summary>
        /// 换算表达式
        /// </summary>
        public string ConversionExpression
        {
            get { return m_ConversionExpression; }
            set { m_ConversionExpression = value; }
        }

        /// <summary>
        /// Whether the option is picked; bound check boxes follow it.
        /// </summary>
        private bool m_IsSelected;
        /// <summary>
        /// 工程量添加弹窗里的属性是否已经被添加过
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// The quantity's name (the same as PropertyName).
        /// </summary>
        public string Name
        {
            get { return m_PropertyName; }
        }

        /// <summary>
        /// The conversion as text (the same as ConversionExpression).
        /// </summary>
        public string ConvertFormulaAsStringed
        {
            get { return m_ConversionExpression; }
        }

        /// <summary>
        /// A coefficient entered for the quantity (e.g. "1.05"); empty for none.
        /// </summary>
        public string EnteredParameterScalar { get; set; }
    }
}
