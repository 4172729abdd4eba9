/*
 * Registers the GouCao deduction calculator for key "WDKWQV". It removes from the inherited
 * deduction components every instance that IsPortion marks or whose CustomDataGroup holds any
 * hidden structure.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "WDKWQV")]
    public class GouCaoCalculatorWdkwqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// An instance survives only if both tests fail. For example, a component with no "顶或底"
        /// property and no hidden structure is kept, while a component with any hidden structure is
        /// dropped whatever its "顶或底" value.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return (from o in base.GetDeductComponents(i)
                where !this.IsPortion(o) && !o.CustomDataGroup.ContainsHiddenStructure()
                select o).ToList<ModelInstance>();
        }

        /// <summary>
        /// Returns true only when the "顶或底" property exists and equals "顶" exactly. A missing key
        /// or any other value returns false.
        /// </summary>
        private bool IsPortion(ModelInstance i)
        {
            // ContainsKey is checked first, so the indexer is read only when the key is present.
            return (i.CustomDataGroup.Properties.ContainsKey("顶或底") && (i.CustomDataGroup["顶或底"] == "顶"));
        }
    }
}
