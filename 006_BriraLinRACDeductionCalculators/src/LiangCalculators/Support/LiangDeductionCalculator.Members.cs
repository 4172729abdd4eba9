using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    public partial class LiangDeductionCalculator
    {
        /// <summary>
        /// The quantities the listed components take from the host: their volume inside it (an
        /// opening's own volume), summed.
        /// </summary>
        protected QuantityUnit Calculate(CalculatorOptions options)
        {
            Option = options;
            var unit = new InterResult().QuantityUnit;
            unit.Type = QuantityType.Volume;
            unit.Volume = (GetDeductComponents(options) ?? new List<ModelInstance>())
                .Sum(c => GetDeductVolume(options.BaseComponent, c));
            return unit;
        }

        /// <summary>
        /// Whether the instance is a member of another component (it has a parent).
        /// </summary>
        protected bool CheckCurrentBeMember(ModelInstance instance)
        {
            return instance != null && instance.ParentId != Guid.Empty;
        }

        /// <summary>
        /// Deducts the part's named quantity from the result.
        /// </summary>
        protected void DeductStuffProp(ModelInstance stuff, InterResult result, string propertyName)
        {
            if (stuff == null || result == null)
            {
                return;
            }
            DeductionDicVal(propertyName, stuff.GetNamedNumber(propertyName), result);
        }
    }
}
