/*
 * Answers key "SL" of ComponentType.DianSlCalculator with a result whose P_GUESS1 is always 0.0.
 * The options c are never read, so no component data affects the value.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DianSlCalculator, "SL")]
    public class ZiDingYiDianSlCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            var results = new InterResult();
            // The d suffix makes the stored value a double.
            var value = 0.0d;
            
            results.AddOrUpdateProperty(P_GUESS1, value);
            return results;
        }
    }
}
