/*
 * Computes the "SCCG" value for a column-body component as width times the M1Thick parameter. It
 * is added only when the element's Length parameter passes IsBigThanZero; otherwise the result
 * comes back with no value.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ColBody, "SCCG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuMaoSccgCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

			var element = RACDoc.GetElement(c.MainComponent.Id);
			double length = element.ParamValueDouble(ComponentParam.Length);
			bool isLegalLength = length.IsBigThanZero();

			if (isLegalLength)//长度有非法值，直接返回0
			{
				// Width is read from the element's Width property, not from the M1Width parameter
				// the other column calculators use. For example, width 0.5 and thickness 0.2 give
				// 0.1 before GlomerateValue.
				double width = element.Width;//暗柱的宽度
				var thickness = element.ParamValueDouble(ComponentParam.M1Thick);
				result.DoubleValues.Add("SCCG", GlomerateValue(width * thickness));
			}

            return result;
        }
    }

}
