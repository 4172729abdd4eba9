/*
 * Abstract base holding the shared state of a quantity combination: identity, name, computed and
 * user-entered values, unit, prices, group data, the per-gj SingleQuantity list and tree links.
 * Only DataMember properties travel through the data contract. Filter, Ancestor, Parent and
 * Children are left unset after deserialization, and only ChildrenGuids and ParentGuid describe
 * the tree. Each concrete subclass supplies its QuantityType and its own Clone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Quantity;
using BriraLin.GclZaojiaAPI.DB.Gj;

namespace BriraLin.GclZaojiaAPI.DB.QuantityCombination
{
    [Serializable]
    [ServiceKnownType(typeof(QuantityCombinationBase))]
    [DataContract]
    public abstract class QuantityCombinationBase : IQuantityCombination
    {
        Guid id;
        string name;
        double v;
        /// <summary>
        /// Null means no user entry. It is protected so subclasses can read or reset it directly,
        /// since the public UserValue setter can only assign a number.
        /// </summary>
        protected double? _userValue;//用户输入数值
        string unit;
        double price;
        double unitPrice;
        string conversion;
        string groupNumber;
        IList<SingleQuantity> gjQuantities = new List<SingleQuantity>();

        [DataMember]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember(Name = "Value", Order = 1)]
        public double Value
        {
            get { return v; }
            set { v = value; }
        }

        /// <summary>
        /// This is serialized as a plain double after Value, so a round trip stores the fallback in
        /// _userValue. Example: Value is 12 and there is no entry, so 12 is written, and on reading
        /// the setter sets _userValue to 12. Later changes to Value then no longer show in
        /// UserValue.
        /// </summary>
        [DataMember(Name = "UserValue", Order = 2)]
        public double UserValue
        {
            // Falls back to the computed Value while no user entry exists, so the getter always
            // yields a number.
            get { return _userValue ?? v; }
            set { _userValue = value; }
        }

        [DataMember]
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        [DataMember(Name = "Price", Order = 3)]
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        [DataMember(Name = "UnitPrice", Order = 4)]
        public double UnitPrice
        {
            get { return unitPrice; }
            set { unitPrice = value; }
        }

        [DataMember]
        public string Conversion
        {
            get { return conversion; }
            set { conversion = value; }
        }

        [DataMember]
        public string GroupNumber
        {
            get { return groupNumber; }
            set { groupNumber = value; }
        }

        [DataMember]
        public IList<SingleQuantity> GjQuantities
        {
            get { return gjQuantities; }
            // The private setter lets the serializer assign the list during deserialization.
            // Outside code can still add or remove items but cannot swap the list.
            private set { gjQuantities = value; }
        }

        [DataMember]
        public IList<Guid> ChildrenGuids { get; private set; } = new List<Guid>();

        [DataMember]
        public string ParentGuid { get; set; }

        public BriraLin.GclZaojiaAPI.DB.Filters.IFilter Filter { get; set; }

        public IQuantityCombination Ancestor { get; set; }

        public IQuantityCombination Parent { get; set; }

        [DataMember]
        public string UID { get; set; }

        public IList<IQuantityCombination> Children { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string SimpleUnit { get; set; }

        [DataMember]
        public double Amount { get; set; }

        [DataMember]
        public double Quantity { get; set; }

        [DataMember]
        public string Formula { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public bool CanStatisticWorkforce { get; set; }

        public abstract BriraLin.GclZaojiaAPI.DB.Enum.QuantityType QuantityType { get; }//定义工程量类型

        public abstract IQuantityCombination Clone();
    }
}
