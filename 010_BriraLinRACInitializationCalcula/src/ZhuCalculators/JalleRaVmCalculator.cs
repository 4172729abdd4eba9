/*
 * Handles key "Vm" of ComponentType.ZhuCalculator: GetParameterDataSource, reached through
 * BaseCalculator, turns the component's ParameterBusinessData into a value, which is stored under
 * P_GUESS1 in a new InterResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// With NonShared creation, each import receives its own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuCalculator, "Vm")]
    public class JalleRaVmCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        /// <param name="c">输入参数</param>
        public InterResult Calculate(CalculatorOptions c)
        {
            // The data lookup is made on this separate instance, not on the exported one.
            var _this = new JalleRaVmCalculator();
            var result = new InterResult();
            var ds = _this.GetParameterDataSource(c.Component.Parameters.ParameterBusinessData);
            result.AddOrUpdateProperty(P_GUESS1, ds);
            return result;
        }
    }
}
