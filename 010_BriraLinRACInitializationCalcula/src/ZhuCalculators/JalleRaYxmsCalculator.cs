/*
 * Supplies the initial P_GUESS1 value for components exported under ComponentType.ZhuCalculator
 * with key "YXMS", taking it from the inherited GetParameterDataSource applied to the component's
 * ParameterBusinessData. It follows the same steps as the HZB and HZC calculators and shares their
 * ZhuCommonCalculator base.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuCalculator, "YXMS")]
    public class JalleRaYxmsCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            var _this = new JalleRaYxmsCalculator();
            var result = new InterResult();
            // Whatever the lookup returns is handed to AddOrUpdateProperty without any check.
            var ds = _this.GetParameterDataSource(c.Component.Parameters.ParameterBusinessData);
            result.AddOrUpdateProperty(P_GUESS1, ds);
            return result;
        }
    }
}
