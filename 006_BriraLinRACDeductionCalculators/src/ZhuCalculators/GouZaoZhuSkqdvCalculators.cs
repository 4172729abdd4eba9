/*
 * For this pairing DedcutCompoent is overridden with an empty body.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 墙洞扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKQDV")]
    public class GouZaoZhuSkqdvCalculators : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Because the body is empty, any DedcutCompoent logic in BaseZhuDeductionCalculator does
        /// not run, and nothing is written to the result.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
