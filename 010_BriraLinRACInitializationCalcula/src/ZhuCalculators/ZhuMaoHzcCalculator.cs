/*
 * Computes the "HZC" value for a column-body component. Unlike the sibling calculators, it
 * inherits from ZhuCommonCalculator. The value is added only when the element's Length parameter
 * passes IsBigThanZero; otherwise the result comes back empty.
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
	[ComponentExport(typeof(IInitializationCalculator), ComponentType.ColBody, "HZC")]
	public class ZhuMaoHzcCalculator : ZhuCommonCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			var result = new InterResult();

			var element = RACDoc.GetElement(c.MainComponent.Id);
			double length = element.ParamValueDouble(ComponentParam.Length);
			bool isLegalLength = length.IsBigThanZero();

			if (isLegalLength)//长度有非法值，直接返回0
			{
				double width = element.ParamValueDouble(ComponentParam.M1Width);//暗柱的宽度
				var height = element.ParamValueDouble(ComponentParam.M1Height);
				// By operator precedence only the width term is multiplied by length, and the
				// height term is just doubled. For example, width 0.4, length 3 and height 0.6
				// give 0.38 × 3 + 2 × 0.58 = 2.3.
				result.DoubleValues.Add("HZC", GlomerateValue((width - 0.02) * length + 2 * (height - 0.02)));
			}

			return result;
		}
	}

}
