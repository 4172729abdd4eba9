using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd
{
    /// <summary>
    /// One bill-of-quantities item that belongs to a calculation rule, holding its code, name,
    /// unit, quantity expression and related component.
    /// </summary>
    public class QdMethodQdItem
    {
        #region 表名与列名

        public const string TABLE_NAME = "RevitModel_UserQdMethodQdItem";
        public const string COLUMN_METHOD_ITEM_ID = "methodItemId";
        public const string COLUMN_SERIAL_NUMBER = "numText";
        public const string COLUMN_NAME = "name";
        public const string COLUMN_UNIT = "unit";
        public const string COLUMN_EXPRESSION = "info";
        public const string COLUMN_RELATED_COMPONENT = "relatedComponent";

        #endregion

        /// <summary>
        /// 清单所属计算规则名
        /// </summary>
        public string MethodName { get; set; }
        public int MethodItemId { get; set; }
        public string NumberText { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }
        public string RelatedComponent { get; set; }
        public bool IsCs { get; set; }
        /// <summary>
        /// Always reports Mode.Bill, because the getter is fixed and there is no setter.
        /// </summary>
        public Mode Mode
        {
            get { return Mode.Bill; }
        }
    }
}
