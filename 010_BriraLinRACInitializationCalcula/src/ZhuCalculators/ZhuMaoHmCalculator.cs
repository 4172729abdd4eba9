/*
 * Computes the "HM" value for a column-body component from its Length, M1Width and M1Height
 * parameters. The value is added to the result only when Length passes IsBigThanZero; a failing
 * length yields a result with no value.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ColBody, "HM")]
    public class ZhuMaoHmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

			var element = RACDoc.GetElement(c.MainComponent.Id);
			double length = element.ParamValueDouble(ComponentParam.Length);
			bool isLegalLength = length.IsBigThanZero();

			if (isLegalLength)//长度有非法值，直接返回0
			{
				var width = element.ParamValueDouble(ComponentParam.M1Width);
				var height = element.ParamValueDouble(ComponentParam.M1Height);
				// The section perimeter times length: length 3, width 0.4 and height 0.6 give 3 ×
				// (0.4 + 0.6) × 2 = 6 before GlomerateValue.
				result.DoubleValues.Add("HM", GlomerateValue(length * (width + height) * 2));
			} 

            return result;
        }
    }
}
