/*
 * Registers the SKQV deduction calculator. It picks EC_WINDOW_LAYERS instances as the components
 * to deduct and holds a private name test for them.
 */
namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.RAC.Core.DB.Property;
    using System;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;
    using BriraLin.RAC.Geometry;
    using BriraLin.RvtWrapper.Core;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SKQV, "SKQV")]
    public class LouTiSkqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Returns every instance in option.File whose parent model type is EC_WINDOW_LAYERS, as a
        /// new list on each call.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            return option.File.ModelInstances.FindAll(m => m.ParentModel.Type == ComponentType.EC_WINDOW_LAYERS).ToList();
        }
        /// <summary>
        /// True when Name contains an upper-case M anywhere. IndexOf(string) compares using the
        /// current culture and is case-sensitive.
        /// </summary>
        private bool IsCBCK(ModelInstance m)
        {
            return m.Name.IndexOf("M") != -1;
        }
    }
}
