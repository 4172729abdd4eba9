/*
 * Describes one quantity entry of kind QuantityType.Qd清单项目 that holds NumberText and a list of
 * QuantityDeCombination entries in DeQuantities, besides the base members. Both are marked
 * DataMember, so data-contract serialization carries the nested list along with the entry. Clone
 * builds a new instance member by member and keeps the source's UID and Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Quantity;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB.QuantityCombination
{    
    [Serializable]
    [DataContract]
    [ServiceKnownType(typeof(QuantityQdCombination))]
    public class QuantityQdCombination : QuantityCombinationBase
    {
        [DataMember]
        public string NumberText { get; set; }
        /// <summary>
        /// The private setter stops outside code from replacing the list, though items can still be
        /// added or removed through IList. Within this class, only Clone assigns it.
        /// </summary>
        [DataMember]
        public IList<QuantityDeCombination> DeQuantities { get; private set; }

        public override QuantityType QuantityType
        {
            get
            {
                return QuantityType.Qd清单项目;
            }
        }

        public override IQuantityCombination Clone()
        {
            QuantityQdCombination result = new QuantityQdCombination();
            result.Ancestor = this.Ancestor;
            result.Parent = this.Parent;
            result.UID = this.UID;
            result.Children = this.Children;
            result.NumberText = this.NumberText;
            // The clone receives the same list object, not a copy, so adding a
            // QuantityDeCombination through either entry shows up in both.
            result.DeQuantities = this.DeQuantities;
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
