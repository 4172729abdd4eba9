/*
 * Handles key "L" of ComponentType.XianLCalculator: LengthFunctionHelper.GetMainLength measures
 * the component described by the options, and the result is returned under P_GUESS1. This matches
 * the HBB and U calculators of ComponentType.MianCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZiDingYiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.XianLCalculator, "L")]
    public class ZiDingYiXianLCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var length = LengthFunctionHelper.GetMainLength(c);
            // The length is stored as returned, with no unit conversion.
            result.AddOrUpdateProperty(P_GUESS1, length);
            return result;
        }
    }
}
