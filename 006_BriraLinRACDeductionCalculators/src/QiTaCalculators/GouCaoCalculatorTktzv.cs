/*
 * Exports a GouCao deduction calculator keyed "TKTZV", with a new instance for each MEF import. It
 * keeps the base deduction behaviour and has only one override, which calls the base method.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao,"TKTZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorTktzv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Defers to BaseDeductionCalculator with the same options, so the returned components are
        /// exactly those the base implementation picks, in its order.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return base.GetDeductComponents(i);
        }


    }
}
