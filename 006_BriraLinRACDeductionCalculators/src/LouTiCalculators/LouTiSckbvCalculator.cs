/*
 * Registers the SCKBV deduction calculator. Its one difference from BaseDeductionCalculator is
 * that stair instances are chosen as the components to deduct.
 */
namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SCKBV, "SCKBV")]
    public class LouTiSckbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// Selects every instance in option.File whose parent model type is ST_Stair. ToList
        /// returns a new list on each call, empty when the file holds no stairs.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            return option.File.ModelInstances.FindAll(m => m.ParentModel.Type == ComponentType.ST_Stair).ToList();
        }

    }
}
