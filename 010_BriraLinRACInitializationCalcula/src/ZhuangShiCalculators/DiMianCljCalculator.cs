/*
 * Computes the "CLJ" value for a floor (DiMian) component from the area that
 * GetEffectiveFloorArea(true) returns, passed through GlomerateValue.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DiMian, "CLJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianCljCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

            Element element = RACDoc.GetElement(c.MainComponent.Id);
			// Unlike the FJM calculator, which uses GetFloorOutlineArea, this takes the effective
			// area. No guard is applied, so a zero area is still stored under "CLJ".
			double area =  element.GetEffectiveFloorArea(true);
			//为了满足不同的需求，对于不同的构件进行不同的计算
			//由于跟产品技术的工作规范中则包含开洞面积，则面积计算式样2的日常方式。
            result.DoubleValues.Add("CLJ", this.GlomerateValue(area));
            return result;
        }
    }
}
