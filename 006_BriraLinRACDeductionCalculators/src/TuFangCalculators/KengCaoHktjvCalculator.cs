/*
 * Registers an AR_TF_KWKK calculator under the key "HKTJV" that deducts against AR_TF_DKKJ
 * components related to the current one. Volumes are computed with CalcIntersectVolumeKengCaoHK
 * rather than the DKKJ2 variant, and each non-null result is added to the output as KJTJV.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "HKTJV")]
    public class KengCaoHktjvCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Supplies, through DBHelper, the AR_TF_DKKJ components related from the current
        /// component, overriding the base selection.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DBHelper.GetRelCompsByCurComp2Other(i.CurComponent, ComponentType.AR_TF_DKKJ);
        }

        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            // Null volumes are skipped, so only components with a computed volume add a KJTJV
            // entry to o.
            foreach (ModelInstance other in i.DbComponents)
            {
                Volume area_intersect = base.CalcIntersectVolumeKengCaoHK(cur, other);
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.KJTJV, area_intersect);
            }
        }
        #endregion
    }
}
