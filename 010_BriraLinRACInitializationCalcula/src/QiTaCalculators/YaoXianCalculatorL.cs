/*
 * Sets up a YaoXian component under key "L". It builds the head entity with the inherited
 * FunctionSetHeadProperty, then wraps that entity in an InterResult keyed to the height property.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// 遥现设备柱头柱高计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YaoXian, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorL : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                // The head entity has to be computed first, because it becomes the value carried
                // by the returned result.
                Entity headProp = FunctionSetHeadProperty(c);
                // The result carries the PropdGaoDu key, the head entity, and two property names,
                // Prop_dGaoDu and Prop_strTypeCode, that travel with it.
                return new InterResult(PropertyAPINameCollection.PropdGaoDu, headProp, new[] { "Prop_dGaoDu", "Prop_strTypeCode" });
            }
        }
    }
}
