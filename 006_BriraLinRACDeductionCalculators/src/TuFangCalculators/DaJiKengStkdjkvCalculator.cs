/*
 * Registers an AR_TF_DKKJ deduction calculator under the key "STKDJKV". It walks DbComponents and
 * computes each one's intersect area with the current component through the base class. Each
 * non-null area is added to the result as a QDJKV property.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// NonShared tells the container to build a separate instance per import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_DKKJ, "STKDJKV")]
    public class DaJiKengStkdjkvCalculator : DaJiKengBaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Area area_intersect = base.CalcIntersectArea(cur, other);
                // A null area skips that component, so it contributes no QDJKV entry.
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
