/*
 * Registers an AR_TF_KWKK calculator under the key "KWKKTJE". It pairs the current component with
 * each entry of DbComponents, computes their intersect volume with CalcIntersectVolume, and adds
 * each non-null volume to the result as KJTJ.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// NonShared gives every import a fresh instance rather than a shared one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "KWKKTJE")]
    public class KengCaoKwkktjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Volume area_intersect = base.CalcIntersectVolume(cur, other);
                // Skipping null volumes means one KJTJ entry per component that yields a volume.
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.KJTJ, area_intersect);
            }
        }
        #endregion
    }
}
