namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models
{
    /// <summary>
    /// 属性表数据
    /// </summary>
    public class PropertyData
    {
        /// <summary>
        /// One row of the property table; every field is a plain string, so colour and type are
        /// stored as text and not checked here.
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

        /// <summary>
        /// Kept as text; it is converted to a colour elsewhere, so any format change must match
        /// that conversion.
        /// </summary>
        private string m_ColorStr;

        /// <summary>
        /// 属性颜色
        /// </summary>
        public string ColorStr
        {
            get { return m_ColorStr; }
            set { m_ColorStr = value; }
        }

        private string m_Type;

        /// <summary>
        /// 属性类别
        /// </summary>
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        private string m_GroupName;

        /// <summary>
        /// 属性分组名
        /// </summary>
        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 值: the property's formula (公式来源), its code until a formula is set.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Puts the property's formula into the formula editor given as the parameter.
        /// </summary>
        public System.Windows.Input.ICommand ImportExpressionCommand { get; set; }

        /// <summary>
        /// The row's tick in the basic conversion window's property lists.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// 父节点编码: the code of the branch the row is under (PublicString.PROPERTY, PublicString.ZHUANG_JI).
        /// </summary>
        public string ParentCode { get; set; }

        /// <summary>
        /// Whether the row is a leaf of the middle tree; a group node (MiddleTreeNode) is a branch.
        /// </summary>
        public virtual bool IsLeaf
        {
            get { return true; }
        }

        /// <summary>
        /// Whether the item is under the branch of the code.
        /// </summary>
        public bool HashParentCode(PropertyData item, string code)
        {
            return item != null && item.ParentCode == code;
        }
    }
}
