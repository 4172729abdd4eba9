/*
 * A non-shared window deduction calculator exported under "VKDTV" that reuses
 * BaseDeductionCalculator's deduction step and narrows its component list by material.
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

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.IFCWINDOW, "VKDTV")]
    public class LiangVkdtvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Only components whose material name contains 玻璃棉 are kept, and the order of the base
            // list is preserved.
            return base.GetDeductComponents(i).Where(o => o.MaterialName.Contains("玻璃棉"))
                .ToList();
        }
    }
}
