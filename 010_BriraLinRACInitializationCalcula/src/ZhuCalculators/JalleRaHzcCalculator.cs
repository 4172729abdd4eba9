/*
 * Fills P_GUESS1 for components exported under ComponentType.ZhuCalculator with key "HZC", using
 * the value that the inherited GetParameterDataSource returns for the component's
 * ParameterBusinessData. It takes the same steps as the HZB and YXMS calculators, which share its
 * ZhuCommonCalculator base.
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
    /// NonShared means MEF builds a separate instance per import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuCalculator, "HZC")]
    public class JalleRaHzcCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            var _this = new JalleRaHzcCalculator();
            var result = new InterResult();
            var ds = _this.GetParameterDataSource(c.Component.Parameters.ParameterBusinessData);
            result.AddOrUpdateProperty(P_GUESS1, ds);
            return result;
        }
    }
}
