/*
 * Keeps, of the base calculator's window components, those whose material name contains 抹面浆, and
 * leaves the deduction itself to BaseDeductionCalculator, exported under "VKWQV".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.UserExtensions;
using BriraLin.RAC.Core.DB.Helpers;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VKWQV")]
    public class LiangVkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // This is a substring test, so any longer material name that embeds 抹面浆 also
            // qualifies.
            return base.GetDeductComponents(i).Where(o => o.MaterialName.Contains("抹面浆"))
                .ToList();
        }

        /// <summary>
        /// Any stops at the first G400B entry found in the material name, and the result is
        /// negated.
        /// </summary>
        private bool HasNoExcludedMaterial(ModelInstance i)
        {
            var materialName = i.MaterialName;

            return !G400B.Any(materialName.Contains);
        }
    }
}
