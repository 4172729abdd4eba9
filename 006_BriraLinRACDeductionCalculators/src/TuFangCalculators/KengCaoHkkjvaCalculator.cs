/*
 * Registers an AR_TF_KWKK calculator under the key "HKKJVA" whose deduct components are the
 * AR_TF_DKKJ components related to the current one. Each volume from CalcIntersectVolumeDKKJ2 that
 * is not null is added to the result as DKTJ.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.AR_TF_KWKK, "HKKJVA")]
    public class KengCaoHkkjvaCalculator : BaseKengCaoDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Replaces the base selection with DBHelper's list of AR_TF_DKKJ components related from
        /// the current component.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return DBHelper.GetRelCompsByCurComp2Other(i.CurComponent, ComponentType.AR_TF_DKKJ);
        }

        #region IDeductionCalculator Members
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance cur = i.CurComponent;
            // One DKTJ entry is added per component whose volume is not null; components returning
            // null add nothing.
            foreach (ModelInstance other in i.DbComponents)
            {
                Volume area_intersect = base.CalcIntersectVolumeDKKJ2(cur, other);
                if (area_intersect == null)
                {
                    continue;
                }

                o.AddProperty(PropNames.DKTJ, area_intersect);
            }
        }
        #endregion
    }
}
