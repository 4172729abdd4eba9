/*
 * Registers a window-block deduction calculator under the key "DACLVH", and MEF builds a fresh
 * instance for each import because of NonShared. It keeps only the parent entities that pass the
 * inherited IsDeductComponent check. Instances tagged "WD1" are skipped, and all others get the
 * inherited default deduction.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "DACLVH")]
    public partial class BanDeductorDaclvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // ToList materialises the filtered parents into a new list, so callers get an empty
            // list, not null, when no parent qualifies.
            return this.GetParentEntities(i).Where(this.IsDeductComponent).ToList();
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The == operator does an ordinal, case-sensitive string match, so a null tag falls
            // through to the default deduction.
            if (i.InstanceTag == "WD1")
            {
                return;
            }
            this.DefultDedcutCompoent(i, o);
        }
    }
}
