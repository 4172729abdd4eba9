/*
 * Exports a QiTaMian calculator for one code that overrides two steps, the deduction itself and
 * the lookup of components to deduct against. Neither override does any work.
 */
using System.Collections.Generic;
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
    /// With NonShared, MEF creates a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body is empty and no base implementation runs.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }

        /// <summary>
        /// This returns null rather than a list. Callers therefore receive no collection at all,
        /// not an empty one, and must handle null if they iterate the result.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }
    }
}
