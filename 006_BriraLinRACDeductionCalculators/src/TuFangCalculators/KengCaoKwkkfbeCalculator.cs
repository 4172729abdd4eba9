/*
 * Registers an AR_TF_KWKK calculator under the key "KWKKFBE". Unlike the volume-based siblings, it
 * asks the base class for an Area through CalcIntersectAreaFBE for each component in DbComponents
 * and adds each non-null area to the result as KJFBE.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// With NonShared, every import of this part gets its own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "KWKKFBE")]
    public class KengCaoKwkkfbeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Area area_intersect = base.CalcIntersectAreaFBE(cur, other);
                // Null areas are skipped, so an empty DbComponents list adds nothing to o.
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.KJFBE, area_intersect);
            }
        }
        #endregion
    }
}
