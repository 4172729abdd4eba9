/*
 * Returns the element's M1Thick parameter, passed through GlomerateValue, as the "VPBH" value for
 * a column-body component.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ColBody, "VPBH")]
    public class ZhuMaoVpbhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

            var element = RACDoc.GetElement(c.MainComponent.Id);
			// There is no Length check here, so unlike the sibling calculators a value is always
			// added, even when the thickness is zero or negative.
			double thick = element.ParamValueDouble(ComponentParam.M1Thick);

			result.DoubleValues.Add("VPBH", GlomerateValue(thick));

            return result;
        }
    }
}
