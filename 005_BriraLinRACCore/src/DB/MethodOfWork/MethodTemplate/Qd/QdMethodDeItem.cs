/*
 * Holds one quota item that belongs to a bill item's method template. The constants name the
 * database table and its columns. The properties hold one row's values. The two copy constructors
 * build a new item from an existing one, and the second also moves it under a different method
 * item.
 */
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd
{
    public class QdMethodDeItem
    {
        #region 表名与列名

        public const string TABLE_NAME = "RevitModel_UserQdMethodDeItem";
        public const string COLUMN_DEID = "relatedItemId";
        public const string COLUMN_SERIAL_NUMBER = "numText";
        public const string COLUMN_NAME = "name";
        public const string COLUMN_UNIT = "unit";
        public const string COLUMN_EXPRESSION = "info";
        public const string COLUMN_CODE_COV = "codeConversions";
        public const string COLUMN_ASSIGNED_COV = "assignedConversion";
        public const string COLUMN_IS_FROMFRIEND = "itType";
        public const string COLUMN_IS_CS = "csType";

        #endregion

        /// <summary>
        /// The id of the method item this quota item belongs to; the second copy constructor
        /// replaces it.
        /// </summary>
        public int MethodItemId { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// The item's place among the quota items of its bill item (smaller first).
        /// </summary>
        public int Sorting { get; set; }
        public string NumberText { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }
        public string CodeConversions { get; set; }
        public string AssignedConversion { get; set; }
        public bool IsFromFriend { get; set; }
        public bool IsCs { get; set; }

        /// <summary>
        /// Has no setter, so every instance reports Mode.替换 whatever its data.
        /// </summary>
        public Mode Mode
        {
            get
            {
                return Mode.替换;
            }
        }

        public QdMethodDeItem()
        {

        }
        /// <summary>
        /// Copies the source's values one by one; Sorting is not among them and stays 0. A null
        /// source throws NullReferenceException on the first read.
        /// </summary>
        public QdMethodDeItem(QdMethodDeItem qdMethodDeItem)
        {
            MethodItemId = qdMethodDeItem.MethodItemId;
            Id = qdMethodDeItem.Id;
            NumberText = qdMethodDeItem.NumberText;
            Name = qdMethodDeItem.Name;
            Unit = qdMethodDeItem.Unit;
            Expression = qdMethodDeItem.Expression;
            CodeConversions = qdMethodDeItem.CodeConversions;
            AssignedConversion = qdMethodDeItem.AssignedConversion;
            IsFromFriend = qdMethodDeItem.IsFromFriend;
            IsCs = qdMethodDeItem.IsCs;
        }

        /// <summary>
        /// Makes the same copy but gives it a different owner. For example, a source with
        /// MethodItemId 5 and id 9 gives MethodItemId 9, with Id still the source's.
        /// </summary>
        public QdMethodDeItem(QdMethodDeItem qdMethodDeItem, int id)
        {
            MethodItemId = qdMethodDeItem.MethodItemId;
            Id = qdMethodDeItem.Id;
            NumberText = qdMethodDeItem.NumberText;
            Name = qdMethodDeItem.Name;
            Unit = qdMethodDeItem.Unit;
            Expression = qdMethodDeItem.Expression;
            CodeConversions = qdMethodDeItem.CodeConversions;
            AssignedConversion = qdMethodDeItem.AssignedConversion;
            IsFromFriend = qdMethodDeItem.IsFromFriend;
            IsCs = qdMethodDeItem.IsCs;
            // Runs after the copy at the top, so it overrides the MethodItemId taken from the
            // source.
            MethodItemId = id;
        }

    }
}
