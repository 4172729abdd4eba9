/*
 * Registers an AR_TF_DKKJ deduction calculator under the key "SKDJKV". It pairs the current
 * component with each entry of DbComponents, gets their shared area from the base class, and
 * records every non-null area in the result under QDJKV.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// With NonShared, every import of this part receives its own new instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_DKKJ, "SKDJKV")]
    public class DaJiKengSkdjkvCalculator : DaJiKengBaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Area area_intersect = base.CalcIntersectArea(cur, other);
                // Null areas add nothing, so an empty DbComponents list leaves o unchanged.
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
