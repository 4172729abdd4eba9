/*
 * Builds the initialization result for components exported under ComponentType.ZhuCalculator with
 * key "HZB": the inherited GetParameterDataSource reads the component's ParameterBusinessData, and
 * its return value is stored under P_GUESS1.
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
    /// NonShared makes MEF create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuCalculator, "HZB")]
    public class JalleRaHzbCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            var _this = new JalleRaHzbCalculator();
            var result = new InterResult();
            // The lookup runs on a fresh instance rather than on this one.
            var ds = _this.GetParameterDataSource(c.Component.Parameters.ParameterBusinessData);
            result.AddOrUpdateProperty(P_GUESS1, ds);
            return result;
        }
    }
}
