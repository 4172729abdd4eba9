/*
 * For key "U" of ComponentType.MianCalculator, the main length from
 * LengthFunctionHelper.GetMainLength is stored under P_GUESS1 as is, with no scaling. The HBB
 * calculator returns the same value.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.InitializationCalculators.ZiDingYiCalculators
{
    /// <summary>
    /// NonShared means MEF makes a new instance for every import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.MianCalculator, "U")]
    public class ZiDingYiMianUCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var u = LengthFunctionHelper.GetMainLength(c);
            result.AddOrUpdateProperty(P_GUESS1, u);
            return result;
        }
    }
}
