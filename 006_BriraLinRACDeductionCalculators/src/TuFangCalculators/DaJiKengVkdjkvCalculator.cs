/*
 * Registers an AR_TF_DKKJ deduction calculator under the key "VKDJKV". For each component in
 * DbComponents, the base class computes the area shared with the current component. Areas that
 * come back non-null are added to the result under QDJKV.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>
    /// NonShared gives every import its own instance rather than a shared one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_DKKJ, "VKDJKV")]
    public class DaJiKengVkdjkvCalculator : DaJiKengBaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            foreach (ModelInstance other in i.DbComponents)
            {
                Area area_intersect = base.CalcIntersectArea(cur, other);
                // Skipping null areas means one AddProperty call per component that yields an
                // area.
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
