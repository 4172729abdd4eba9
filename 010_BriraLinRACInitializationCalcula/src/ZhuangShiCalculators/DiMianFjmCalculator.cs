/*
 * Computes the "FJM" value for a floor component directly from the area of its outline, with no
 * length or size check before the value is stored.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DiMian, "FJM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianFjmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

			Element element = RACDoc.GetElement(c.MainComponent.Id);
			//为了满足不同的需求，对于不同的构件进行不同的计算
			 
			//日常方式 2
			//正负零以下采用直接捞取的面积如地梁筏板采用直接捞取面积计算
			var outlineArea = element.GetFloorOutlineArea();//获取轮廓面积
            // The area from GetFloorOutlineArea is stored after GlomerateValue whatever its size,
            // so a zero area still produces an entry under "FJM".
            result.DoubleValues.Add("FJM", this.GlomerateValue(outlineArea));
            return result;
        }
    }
}
