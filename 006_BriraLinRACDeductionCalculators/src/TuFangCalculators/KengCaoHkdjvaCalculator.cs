/*
 * Registers a calculator for AR_TF_KWKK components under the key "HKDJVA" that works against
 * related AR_TF_DKKJ components. It intersects the current component with each entry of
 * DbComponents using CalcIntersectVolumeDKKJ2 and adds every non-null volume to the result as
 * DJKJ.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "HKDJVA")]
    public class KengCaoHkdjvaCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Overrides the base choice of components to deduct, returning those DBHelper relates from
        /// the current component to AR_TF_DKKJ.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DBHelper.GetRelCompsByCurComp2Other(i.CurComponent, ComponentType.AR_TF_DKKJ);
        }

        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            // Each component in DbComponents is paired with the current one; null volumes are
            // skipped, so an empty list or all-null results leave o unchanged.
            foreach (ModelInstance other in i.DbComponents)
            {
                Volume area_intersect = base.CalcIntersectVolumeDKKJ2(cur, other);
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.DJKJ, area_intersect);
            }
        }
        #endregion
    }
}
