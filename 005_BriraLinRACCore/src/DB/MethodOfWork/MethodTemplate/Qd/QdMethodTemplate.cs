
namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd
{
    /// <summary>
    /// A calculation-rule template that also records which bill database it uses.
    /// </summary>
    public class QdMethodTemplate : MethodTemplateBase
    {
        #region 表名与列名

        public const string TABLE_NAME = "RevitModel_UserQdMethodTemplate";
        public const string COLUMN_NAME = "methodName";
        public const string COLUMM_COMPONENTNAME = "component";
        public const string COLUMN_CREATEDATE = "createdDate";
        public const string COLUMN_EXPLAIN = "techDescription";
        public const string COLUMN_IDS = "lstId";
        public const string COLUMN_ISPARAM = "isDefault";
        public const string COLUMN_PROPTYPE = "propType";
        public const string COLUMN_QD_DB_NAME = "qdDb";
        public const string COLUMN_JUDGECONDITION = "judgeCondition";

        #endregion

        /// <summary>
        /// 清单数据库路径
        /// </summary>
        public string QdDbName { get; set; }
    }
}
