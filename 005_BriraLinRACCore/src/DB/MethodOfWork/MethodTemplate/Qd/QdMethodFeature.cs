/*
 * Models one feature of a bill-item calculation rule as settable properties, with constants naming
 * its table and columns. A copy constructor carries another feature's values over property by
 * property.
 */
namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd
{
    /// <summary>
    /// 清单计算规则特征
    /// </summary>
    public class QdMethodFeature
    {
        #region 表名与列名

        /// <summary>
        /// Column strings differ from property names (COLUMN_ID names the column itemWJZH), so code
        /// that maps rows should go through these constants.
        /// </summary>
        public const string TABLE_NAME = "RevitModel_UserQdMethodFeature";
        public const string COLUMN_ID = "itemWJZH";
        public const string COLUMN_FEATURE = "feature";
        public const string COLUMN_FEATURE_ID = "featureId";
        public const string COLUMN_IS_OUT = "isOut";
        public const string COLUMN_MERGE_CONDITION = "mergeCondition";
        public const string COLUMN_VARIABLE = "variable";

        #endregion

        public int MethodItemId { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// The feature's place among the features of its bill item (smaller first).
        /// </summary>
        public int Sorting { get; set; }
        public string Feature { get; set; }
        public string Variable { get; set; }
        public string MergeCondition { get; set; }
        public int FeatureId { get; set; }
        public bool IsOut { get; set; }

        /// <summary>
        /// Leaves every int at 0, the strings null and IsOut false until the caller sets them.
        /// </summary>
        public QdMethodFeature()
        {
        }

        /// <summary>
        /// A copy of another feature.
        /// </summary>
        public QdMethodFeature(QdMethodFeature other)
        {
            // A null other throws NullReferenceException here, before any property is assigned.
            MethodItemId = other.MethodItemId;
            Id = other.Id;
            Feature = other.Feature;
            Variable = other.Variable;
            MergeCondition = other.MergeCondition;
            FeatureId = other.FeatureId;
            IsOut = other.IsOut;
        }
    }
}
