using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Gj;

namespace BriraLin.GclZaojiaAPI.DB.Quantity
{
    [Serializable]
    [ServiceKnownType(typeof(SingleQuantity))]
    [DataContract]
    public class SingleQuantity
    {
        string expr;
        double v;
        /// <summary>
        /// The nullable field is serialized rather than UserValue, so "no user entry" survives a
        /// round trip.
        /// </summary>
        [DataMember] double? _userValue;//用户输入数值
        GjInstance gj;
        bool isInUse;

        [DataMember]
        public string Expression//工程量计算公式
        {
            get { return expr; }
            set { expr = value; }
        }

        [DataMember]
        public double Value
        {
            get { return v; }
            set { v = value; }
        }

        public double UserValue
        {
            // With no user entry, the computed Value is reported, e.g. Value 12.5 and nothing
            // entered gives 12.5.
            get { return _userValue ?? v; }
            set { _userValue = value; }
        }

        [DataMember]
        public GjInstance RelatedGjInstance
        {
            get { return gj; }
            set { gj = value; }
        }

        [DataMember]
        public SpecialtyType SpecialtyType { get; set; }

        [DataMember]
        public bool IsInUse
        {
            get { return isInUse; }
            set { isInUse = value; }
        }

        /// <summary>
        /// Clone copies the stored user entry as is, so a clone of an item without a user entry
        /// also has none and its UserValue keeps following Value.
        /// RelatedGjInstance is shared between original and clone, not copied.
        /// </summary>
        public SingleQuantity Clone()
        {
            return new SingleQuantity()
            {
                Expression = this.Expression,
                Value = this.Value,
                _userValue = this._userValue,
                RelatedGjInstance = this.RelatedGjInstance,
                IsInUse = this.IsInUse
            };
        }
    }
}
