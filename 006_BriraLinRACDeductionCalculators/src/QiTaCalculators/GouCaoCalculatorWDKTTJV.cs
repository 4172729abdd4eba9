/*
 * Registers the GouCao deduction calculator for key "WDKTTJV". It narrows the inherited deduction
 * components to those carrying a ThroughBracket hidden structure; all other behaviour is
 * inherited.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "WDKTTJV")]
    public class GouCaoCalculatorWdkttjv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Takes the base selection and keeps only instances whose CustomDataGroup contains
        /// HiddenStructureType.ThroughBracket, preserving order. The result is a fresh list, and it
        /// is empty when nothing matches.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return (from o in base.GetDeductComponents(i)
                where o.CustomDataGroup.ContainsHiddenStructureType(HiddenStructureType.ThroughBracket)
                select o).ToList<ModelInstance>();
        }
    }
}
