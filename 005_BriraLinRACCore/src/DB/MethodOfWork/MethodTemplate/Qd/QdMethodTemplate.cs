using System.Collections.Generic;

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

        /// <summary>
        /// The template's feature, ordered with the template.
        /// </summary>
        public QdMethodFeature QdMethodFeature { get; set; }

        public QdMethodTemplate()
        {
        }

        private static int _lastInitId;

        /// <summary>
        /// Gives a template read without an id (the project file keeps none) an id of its own among the
        /// templates offered to pick from; a template with an id keeps it.
        /// </summary>
        public void InitId()
        {
            if (Id == 0)
            {
                Id = System.Threading.Interlocked.Increment(ref _lastInitId);
            }
        }

        /// <summary>
        /// A copy of another template (the method screens duplicate and import templates so); the id list is a
        /// list of its own.
        /// </summary>
        public QdMethodTemplate(QdMethodTemplate other)
        {
            Id = other.Id;
            Name = other.Name;
            ComponentName = other.ComponentName;
            Description = other.Description;
            JudgeCondition = other.JudgeCondition;
            CreatedDate = other.CreatedDate;
            PropType = other.PropType;
            Ids = other.Ids == null ? null : new List<int>(other.Ids);
            IsParam = other.IsParam;
            IsDefault = other.IsDefault;
            QdDbName = other.QdDbName;
        }
    }
}
