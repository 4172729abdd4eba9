/*
 * A work-type method entry (MethodType.Work) that also carries quantity fields. These are
 * component, name, expression, unit, conversions, group and prop-type strings, a Value, a setting
 * id, an auto flag, a table id and a list of instance guids. Every string is length-checked
 * against 255 when read. Equality looks only at Name, ComponentName and the guid list, with guid
 * order ignored. Clear empties the list and sets it to null before the base clear runs. Afterwards
 * the entry equals only itself and its hash leaves out the guid count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Framework.Utils;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method
{
    public class MethodSwl : MethodBase , IQuantity
    {
        #region 字段

        private string _componentName;
        private string _name;
        private string _expression;
        private string _unit;
        private string _propExpression;
        private double _value;
        private string _conversions;
        private string _groupNumber;
        private string _propType;
        /// <summary>
        /// Created in the constructor; the private setter means only Clear replaces it, and then
        /// with null.
        /// </summary>
        private IList<Guid> _instanceGuids;

        #endregion

        #region 属性

        public override MethodType MethodType
        {
            get { return MethodType.Work; }
        }

        public string ComponentName
        {
            get { return Guard.CheckMaxLength(_componentName, 255, "ComponentName"); }
            set { _componentName = value; }
        }

        public string Name
        {
            get { return Guard.CheckMaxLength(_name,255,"Name"); }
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

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Conversions
        {
            get { return Guard.CheckMaxLength(_conversions, 255, "Conversions"); }
            set { _conversions = value; }
        }

        public string GroupNumber
        {
            get { return Guard.CheckMaxLength(_groupNumber, 255, "GroupNumber"); }
            set { _groupNumber = value; }
        }

        public string PropType
        {
            get { return Guard.CheckMaxLength(_propType, 255, "PropType"); }
            set { _propType = value; }
        }

        /// <summary>
        /// The getter hands out the live list, so changes made through it change this entry's
        /// equality and hash.
        /// </summary>
        public IList<Guid> InstanceGuids
        {
            get { return _instanceGuids; }
            private set { _instanceGuids = value; }
        }

        /// <summary>
        /// The method (by its instance's id) the setting is made in, and whether that is an automatic one.
        /// </summary>
        public Guid SettingID { get; set; }

        public bool IsAuto { get; set; }

        /// <summary>
        /// The table the setting's method belongs to.
        /// </summary>
        public Guid TableId { get; set; }

        #endregion

        #region 构造

        public MethodSwl()
        {
            _instanceGuids=new List<Guid>();
        }

        #endregion

        #region 函数
        
        public override void Clear()
        {
            // Emptying before dropping means any other holder of the same list reference also sees
            // it empty.
            InstanceGuids.Clear();
            InstanceGuids = null;
            base.Clear();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var target = obj as MethodSwl;
            if(target==null) return false;
            if (Name != target.Name) return false;
            if (ComponentName != target.ComponentName) return false;
            // A null list on either side, as after Clear, yields false even when every other field
            // matches; only the reference check above still returns true.
            if(InstanceGuids==null || target.InstanceGuids==null) return false;
            if (InstanceGuids.Count != target.InstanceGuids.Count) return false;
            // Each target guid must appear somewhere in this list; with equal counts the check
            // does not track multiplicity, so [a, a, b] and [a, b, b] compare equal.
            for (int i = 0; i < target.InstanceGuids.Count; i++)
            {
                bool isfind = false;
                for (int j = 0; j < InstanceGuids.Count; j++)
                {
                    if (target.InstanceGuids[i] == InstanceGuids[j])
                    {
                        isfind = true;
                        break;
                    }
                }
                if (!isfind) return false;
            }
            return true;
        }

        /// <summary>
        /// Only Name, ComponentName and the guid count are folded in, so entries that compare
        /// equal hash the same whatever their guid order.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 0;
                // Multiplication binds tighter than ^, so this is (result * 397) ^ hash; starting
                // from 0, the first step leaves just Name's hash.
                result = result * 397 ^ (Name!=null?Name.GetHashCode():0);
                result = result * 397 ^ (ComponentName != null ? ComponentName.GetHashCode() : 0);
                // After Clear the list is null, so the hash then depends on the two names alone.
                if (InstanceGuids != null)
                {
                    result = result * 397 ^ InstanceGuids.Count;
                }
                return result;
            }
        }

        #endregion
    }
}
