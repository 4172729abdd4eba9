/*
 * Answers the "SC" key of ComponentType.ZhuCalculator by storing under P_GUESS1 the value
 * GetParameterDataSource returns for the component's ParameterBusinessData. Unlike the HZB, HZC
 * and YXMS calculators, it derives from BaseCalculator, so the lookup comes through BaseCalculator
 * rather than ZhuCommonCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuCalculator, "SC")]
    public class JalleRaScCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算规则
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            // A new instance performs the lookup, and c supplies only the parameter data.
            var _this = new JalleRaScCalculator();
            var result = new InterResult();
            var ds = _this.GetParameterDataSource(c.Component.Parameters.ParameterBusinessData);
            result.AddOrUpdateProperty(P_GUESS1, ds);
            return result;
        }
    }
}
