/*
 * Exports the GouCao deduction calculator keyed "WKWQV", with a new instance for each MEF import.
 * It replaces the base choice of components to deduct with its own filter over the inputs.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.GouCao, "WKWQV")]
    public class GouCaoCalculatorWkwqv : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Skips the base implementation and keeps only those GetInput items whose TypeName
            // Util.IsExtrusedComponent accepts, preserving input order. ToList runs the filter
            // once, and an input with no matches gives an empty list.
            return GetInput(i).Where(x => Util.IsExtrusedComponent(x.TypeName)).ToList();
        }
    }
}
