using System;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.ZaoJia;

namespace BriraLin.RAC.Impl.DataManager.GclAddIn
{
    /// <summary>
    /// The prices the cost program feeds back for a workset go onto the model's instances as their cost properties.
    /// </summary>
    internal class GclFeedback : IFeedback, IGclFeedback
    {
        private readonly IRevitModel _model;

        public GclFeedback(IRevitModel model)
        {
            _model = model;
        }

        public Action FeedbackFinished { get; set; }

        /// <summary>
        /// The cost properties fed back before are dropped; each quantity of the workset's combinations gives the
        /// instance it belongs to a cost property of its combination: its quantity, the combination's unit price (its
        /// price over its value where no unit price is given) and the price of the quantity. Then FeedbackFinished
        /// is called.
        /// </summary>
        public void FeedbackPrice(Workset workset)
        {
            var propertyManager = _model.ComponentPropertyMgr;
            propertyManager.ClearZaoJiaProperties();
            foreach (var combination in workset.QuantityManager.GetQuantityCombinations())
            {
                var unitPrice = combination.UnitPrice != 0 || combination.UserValue == 0 ? combination.UnitPrice : combination.Price / combination.UserValue;
                foreach (var quantity in combination.GjQuantities)
                {
                    if (quantity.RelatedGjInstance == null)
                    {
                        continue;
                    }
                    var instanceId = quantity.RelatedGjInstance.Id;
                    var map = propertyManager.GetInstancePropertyMap(instanceId, true);
                    if (map == null)
                    {
                        map = new InstancePropertyMap(instanceId);
                        propertyManager.ModifyInstancePropertyMap(map, true);
                    }
                    map.AddZaoJiaProperty(new ZaoJiaProperty
                    {
                        Id = combination.Id,
                        Name = combination.Name,
                        Feature = combination.Conversion,
                        Unit = combination.Unit,
                        Value = quantity.UserValue,
                        UnitPrice = unitPrice,
                        Price = unitPrice * quantity.UserValue,
                        Type = combination.QuantityType
                    });
                }
            }
            if (FeedbackFinished != null)
            {
                FeedbackFinished();
            }
        }
    }
}
