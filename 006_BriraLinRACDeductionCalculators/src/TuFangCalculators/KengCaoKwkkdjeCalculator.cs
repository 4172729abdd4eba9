/*
 * Registers an AR_TF_KWKK calculator under the key "KWKKDJE" on BaseKengCaoDeductionCalculator. It
 * intersects the current component with each entry of DbComponents using CalcIntersectVolume and
 * adds every non-null volume to the result as KJDJ.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// NonShared makes the container create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "KWKKDJE")]
    public class KengCaoKwkkdjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Volume area_intersect = base.CalcIntersectVolume(cur, other);
                // A null volume skips that component, so it adds no KJDJ entry.
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.KJDJ, area_intersect);
            }
        }
        #endregion
    }
}
