/*
 * Registers a QITAMIAN calculator whose deduction step is empty but which limits the components to
 * deduct to the one being calculated.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QITAMIAN, "MWOFEKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Empty override: the base deduction is bypassed and o is not written.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        /// <summary>
        /// Builds a new one-element list holding only i.OriginalComponent on every call, so a
        /// caller can change the list without affecting later calls and no other components are
        /// offered.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            IList<ModelInstance> c = new List<ModelInstance>();
            c.Add(i.OriginalComponent);
            return c;
        }
    }
}
