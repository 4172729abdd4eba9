using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De
{
    /// <summary>
    /// One quota item under a calculation rule, carrying code conversions alongside its quantity
    /// expression.
    /// </summary>
    public class DeMethodDeItem
    {
        #region 表名与列名

        public const string TABLE_NAME = "RevitModel_UserDeMethodDeItem";
        public const string COLUMN_NAME = "name";
        public const string COLUMN_UNIT = "unit";
        public const string COLUMN_EXPRESSION = "info";
        public const string COLUMN_CODE_COV = "codes";
        public const string COLUMN_ASSIGNED_COV = "assignedCsDef";
        public const string COLUMN_RELATED_COMPONENT = "relatedComponent";
        public const string COLUMN_IS_CS = "csType";

        #endregion

        public int MethodItemId { get; set; }

        public string NumberText { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }
        public string CodeConversions { get; set; }
        public string AssignedConversion { get; set; }
        public string RelatedComponent { get; set; }
        public bool IsFromFriend { get; set; }
        public bool IsCs { get; set; }
        /// <summary>
        /// Always reports Mode.Bill, the same as a bill item, so Mode does not tell quota items
        /// apart from bill items.
        /// </summary>
        public Mode Mode
        {
            get { return Mode.Bill; }
        }
    }
}
