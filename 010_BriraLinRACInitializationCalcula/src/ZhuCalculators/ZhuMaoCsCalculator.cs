/*
 * Computes the "CS" value for a column-body component. It loads the element by the main
 * component's Id, and only when its Length passes IsBigThanZero does it multiply the M1Width and
 * M1Height parameters and store the product under "CS". Otherwise the returned result holds no
 * value.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// Exported as the ColBody calculator keyed "CS". NonShared makes MEF create a fresh instance
    /// for each import.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ColBody, "CS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuMaoCsCalculator : BaseCalculator, IInitializationCalculator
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
				// Length gates the value but is not part of it: width 0.4 and height 0.6 give 0.24
				// before GlomerateValue.
				result.DoubleValues.Add("CS", GlomerateValue(width * height));
			}

            return result;
        }
    }
}
