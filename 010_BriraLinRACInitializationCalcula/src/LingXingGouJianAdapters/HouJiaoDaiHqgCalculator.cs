/*
 * Produces the HQG initialization value for a LingXingGouJian component. It asks
 * HouQiGuSunCalculate for the raw figure and converts it through GetCalculationResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LingXingGouJianAdapters
{
    /// <summary>
    /// Exported for LingXingGouJian under the key HQG, with a new MEF instance per import.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LingXingGouJian, @"HQG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HouJiaoDaiHqgCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算的主方法
        /// </summary>
        /// <param name="c">计算参数类</param>
        /// <returns>计算结果，如果要中断计算的时候，默认值下返回null</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var hqgSunCalculate = new HouQiGuSunCalculate();

            var result = hqgSunCalculate.LingXingGouJianHqgCalculate(c);
            // Null means the helper found nothing to compute, and it is returned unchanged to
            // interrupt the calculation.
            return result != null ? this.GetCalculationResult(result) : null;
        }
        
    }
}
