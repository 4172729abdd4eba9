/*
 * Adds one more QiTaMian calculator to the MEF catalogue, keyed by its own code string, whose
 * deduction override does no work.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The code string in this export is the key that tells this calculator apart from the other
    /// QiTaMian exports. NonShared gives each request a new object.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFACDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The override is empty and skips any base implementation, so a call has no effect on o.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
