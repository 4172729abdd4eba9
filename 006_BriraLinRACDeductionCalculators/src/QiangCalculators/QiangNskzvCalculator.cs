/*
 * Exports, under ComponentType.RST and the key "NSKZV", a BaseDeductionCalculator subclass that
 * overrides only the lookup of deduct components.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Gives back null instead of a list, so callers must tolerate a null deduct set for this
        /// key.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }
    }
}
