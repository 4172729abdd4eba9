/*
 * Registers an AR_TF_KWKK calculator under the key "KWKKKJE". For each component in DbComponents,
 * it computes the intersect volume with the current component through CalcIntersectVolume and
 * records each non-null volume in the result under KJJJ.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "KWKKKJE")]
    public class KengCaoKwkkkjeCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Volume area_intersect = base.CalcIntersectVolume(cur, other);
                // Only components whose volume is not null add a KJJJ entry; null ones are passed
                // over.
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.KJJJ, area_intersect);
            }
        }
        #endregion
    }
}
