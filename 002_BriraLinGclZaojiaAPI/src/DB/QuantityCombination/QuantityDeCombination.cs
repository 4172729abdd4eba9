/*
 * Describes one quantity entry of kind QuantityType.De定额子目 and adds NumberText and
 * AssignedConversion to the base members. Both are marked DataMember, so data-contract
 * serialization includes them. Clone builds a new instance and copies the members one by one. The
 * copy therefore keeps the source's UID, Id, Parent and Ancestor rather than getting new ones.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Quantity;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB.QuantityCombination
{
    [Serializable]
    [DataContract]
    [ServiceKnownType(typeof(QuantityDeCombination))]
    public class QuantityDeCombination : QuantityCombinationBase
    {
        [DataMember]
        public string NumberText { get; set; }
        [DataMember]
        public string AssignedConversion { get; set; }

        /// <summary>
        /// This is fixed for the class: every instance reports QuantityType.De定额子目, so code that
        /// checks QuantityType can tell this kind apart.
        /// </summary>
        public override QuantityType QuantityType
        {
            get
            {
                return QuantityType.De定额子目;
            }
        }

        /// <summary>
        /// Values are assigned, not duplicated, so any reference-typed member ends up shared
        /// between source and copy. A member added to this class or its base must also be added
        /// here, or the copy will silently lose it.
        /// </summary>
        public override IQuantityCombination Clone()
        {
            QuantityDeCombination result = new QuantityDeCombination();
            result.Ancestor = this.Ancestor;
            result.Parent = this.Parent;
            result.UID = this.UID;
            result.Children = this.Children;
            result.NumberText = this.NumberText;
            result.AssignedConversion = this.AssignedConversion;
            result.Id = this.Id;
            result.Name = this.Name;
            result.Value = this.Value;
            result._userValue = this._userValue;
            result.UnitPrice = this.UnitPrice;
            result.Conversion = this.Conversion;
            result.GroupNumber = this.GroupNumber;
            result.Unit = this.Unit;
            result.Code = this.Code;
            result.SimpleUnit = this.SimpleUnit;
            result.Price = this.Price;
            result.Amount = this.Amount;
            result.Quantity = this.Quantity;
            result.Formula = this.Formula;
            result.Comments = this.Comments;
            result.CanStatisticWorkforce = this.CanStatisticWorkforce;
            return result;
        }
    }
}
