using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    /// <summary>
    /// A bill-of-quantities work item whose Mode is always 清单, whatever state the instance holds.
    /// </summary>
    public class MethodItemQd : MethodItemBase
    {
        public override Mode Mode
        {
            get { return Mode.清单; }
        }

        public MethodItemQd()
        {
            DeItems = new List<MethodItemDe>();
            Features = new Dictionary<int, MethodItemFeature>();
        }

        /// <summary>
        /// 清单项目组成的定额
        /// </summary>
        public IList<MethodItemDe> DeItems { get; private set; }
        /// <summary>
        /// 清单项目的特征的名称定额
        /// </summary>
        public IDictionary<int, MethodItemFeature> Features { get; private set; }

        /// <summary>
        /// Two items are equal exactly when their Names are equal; Id, DeItems and Features play no
        /// part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj is MethodItemQd)
            {
                MethodItemQd qdMethodItem = obj as MethodItemQd;
                if (qdMethodItem.Name.Equals(Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Hashes on Name alone to stay consistent with Equals, so renaming an item held in a
        /// hashed collection loses it.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        /// <summary>
        /// The work content (工作内容) picked for the method's bill item.
        /// </summary>
        public string WorkContent { get; set; }

        /// <summary>
        /// Whether the item is assembled (priced as a whole): its features are then read-only.
        /// </summary>
        public bool Assembled { get; set; }

        /// <summary>
        /// Whether the item's work has started on site (进场) and whether it is done.
        /// </summary>
        public bool IsMobilization { get; set; }

        public bool IsDone { get; set; }

        /// <summary>
        /// The item's conversion of its components' quantities and the user's unit conversion coefficient.
        /// </summary>
        public string ComponentsConversion { get; set; }

        public double UserUnitConversion { get; set; }

        /// <summary>
        /// The item's properties and its parts' properties that take their values from other tables.
        /// </summary>
        public IList<MethodPropertyReference> Properties { get; } = new List<MethodPropertyReference>();

        public IList<MethodPropertyReference> PartProperties { get; } = new List<MethodPropertyReference>();

        /// <summary>
        /// A method item of a chapter's bill item.
        /// </summary>
        public static MethodItemQd DuplicateQdItem(ChapterItem.Qd.ItemQd qdItem)
        {
            return new MethodItemQd { NumberText = qdItem.NumberText, Name = qdItem.Name, Unit = qdItem.Unit, WorkContent = qdItem.WorkContent, Assembled = qdItem.Assembled };
        }
    }
}
