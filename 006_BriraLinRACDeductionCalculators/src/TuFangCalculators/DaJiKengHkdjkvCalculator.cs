/*
 * Registers a deduction calculator for AR_TF_DKKJ components under the key "HKDJKV". For each
 * component in the options' DbComponents, it asks the base class for the area shared with the
 * current component and adds that area to the result as QDJKV.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// NonShared makes the composition container create a fresh instance for each import instead of
    /// reusing one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_DKKJ, "HKDJKV")]
    public class DaJiKengHkdjkvCalculator : DaJiKengBaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Area area_intersect = base.CalcIntersectArea(cur, other);
                // A null area is skipped, so only components with a computed area add an entry to
                // o.
                if (area_intersect == null)
                {
                    continue;
                }
                o.AddProperty(PropNames.QDJKV, area_intersect);
            }
        }
        #endregion
    }
}
