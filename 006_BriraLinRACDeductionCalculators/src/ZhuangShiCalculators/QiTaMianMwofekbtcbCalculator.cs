/*
 * Registers a QITAMIAN calculator whose deduction override has no body, so the intermediate result
 * handed to it is neither read nor changed.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QITAMIAN, "MWOFEKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMwofekbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Skips the inherited deduction entirely; both arguments are ignored.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
