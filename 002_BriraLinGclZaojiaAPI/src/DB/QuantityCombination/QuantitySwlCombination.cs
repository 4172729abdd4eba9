/*
 * Describes one quantity entry of kind QuantityType.Swl措施综合 that carries GjName and
 * MethodQuantities besides the base members. MethodQuantities is typed by the IQuantityCombination
 * interface, so it can hold entries of any implementing kind. Clone copies each member into a new
 * instance and keeps the source's UID and Id.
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
    [ServiceKnownType(typeof(QuantitySwlCombination))]
    [DataContract]
    public class QuantitySwlCombination:QuantityCombinationBase
    {
        [DataMember]
        public string GjName { get; set; }
        /// <summary>
        /// The private setter means callers can change the list's items but cannot swap in another
        /// list. Within this class, only Clone assigns it.
        /// </summary>
        [DataMember]
        public IList<IQuantityCombination> MethodQuantities { get; private set; }


        /// <summary>
        /// Every instance reports QuantityType.Swl措施综合, whatever its list holds.
        /// </summary>
        public override QuantityType QuantityType
        {
            get
            {
                return QuantityType.Swl措施综合;
            }
        }

        public override IQuantityCombination Clone()
        {
            QuantitySwlCombination result = new QuantitySwlCombination();
            result.Ancestor = this.Ancestor;
            result.Parent = this.Parent;
            result.UID = this.UID;
            result.Children = this.Children;
            result.GjName = this.GjName;
            // The list is shared, not copied: both entries hold the same list, so a change made
            // through one is seen by the other. The items in it are not cloned either.
            result.MethodQuantities = this.MethodQuantities;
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
