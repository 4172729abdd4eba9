/*
 * Base for method items, holding identity values (UniqueId, Id, ShowId), flags, several text
 * fields and a numeric Value. It also declares an abstract Mode that each subclass fixes. Text
 * properties pass through Guard.CheckMaxLength with a limit of 255 when read, not when set, so the
 * check also runs inside Equals and GetHashCode. Equality uses only Name, Expression, Unit and
 * PropExpression. Ids, ShowId, flags, Value, CalculateExpression and the model element link play
 * no part in it. GetHashCode folds the same four fields, so items that compare equal hash equal.
 */
using System;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Framework.Utils;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    public abstract class MethodItemBase:IQuantity
    {
        #region 字段

        private Guid _uniqueId;
        private int _id;
        private int _showId;
        private bool _isInUse;
        private string _numberText;
        private bool _isCs;
        private string _name;
        private string _expression;
        private string _unit;
        private string _propExpression;
        private string _calculateExpression;
        private double _value;

        #endregion

        #region 属性

        /// <summary>
        /// Not part of equality: two items with different UniqueId values but the same four text
        /// fields compare equal.
        /// </summary>
        public Guid UniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int ShowId
        {
            get { return _showId; }
            set { _showId = value; }
        }

        public bool IsInUse
        {
            get { return _isInUse; }
            set { _isInUse = value; }
        }

        public string NumberText
        {
            get { return _numberText; }
            set { _numberText = value; }
        }

        public bool IsCs
        {
            get { return _isCs; }
            set { _isCs = value; }
        }

        public string Name
        {
            // The length check is applied to the stored value on every read; the setter accepts
            // any string unchecked.
            get { return Guard.CheckMaxLength(_name, 255, "Name"); }
            set { _name = value; }
        }

        public string Expression
        {
            get { return Guard.CheckMaxLength(_expression, 255, "Expression"); }
            set { _expression = value; }
        }

        public string Unit
        {
            get { return Guard.CheckMaxLength(_unit, 255, "Unit"); }
            set { _unit = value; }
        }

        public string PropExpression
        {
            get { return Guard.CheckMaxLength(_propExpression, 255, "PropExpression"); }
            set { _propExpression = value; }
        }

        public string CalculateExpression
        {
            get { return Guard.CheckMaxLength(_calculateExpression, 255, "CalculateExpression"); }
            set { _calculateExpression = value; }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Whether the item stands for a model element's component (ModelElementUniqueId).
        /// </summary>
        public bool IsModelItem { get; set; }

        /// <summary>
        /// The id of the model component the item stands for.
        /// </summary>
        public Guid ModelElementUniqueId { get; set; }

        /// <summary>
        /// Each subclass returns one fixed value here; MethodItemDe returns Mode.De.
        /// </summary>
        public abstract Mode Mode { get; }
        #endregion

        #region 构造

        protected MethodItemBase()
        {
        }

        #endregion

        #region 函数

        /// <summary>
        /// Because the cast is to MethodItemBase, this comparison accepts any subclass;
        /// MethodItemDe overrides it with a stricter check of its own.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(ReferenceEquals(this,obj)) return true;
            var target=obj as MethodItemBase;
            if(target==null) return false;
            var result = Name == target.Name &&
                         Expression == target.Expression &&
                         Unit == target.Unit &&
                         PropExpression == target.PropExpression;
            return result;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null field contributes 0, so an item with all four fields null hashes to 0;
                // unchecked lets the multiply by 397 wrap on overflow instead of throwing.
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Expression != null ? Expression.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Unit != null ? Unit.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PropExpression != null ? PropExpression.GetHashCode() : 0);
                return hashCode;
            }
        }
        #endregion
    }
}
