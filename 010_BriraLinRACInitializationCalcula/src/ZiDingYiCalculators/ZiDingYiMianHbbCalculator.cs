/*
 * Handles key "HBB" of ComponentType.MianCalculator by storing under P_GUESS1 the main length that
 * LengthFunctionHelper.GetMainLength computes from the options. The U calculator, and the L
 * calculator for ComponentType.XianLCalculator, do the same.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.MianCalculator, "HBB")]
    public class ZiDingYiMianHbbCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            // The whole options object is passed, so the helper decides which component data to
            // measure.
            var l = LengthFunctionHelper.GetMainLength(c);
            result.AddOrUpdateProperty(P_GUESS1, l);
            return result;
        }
    }
}
