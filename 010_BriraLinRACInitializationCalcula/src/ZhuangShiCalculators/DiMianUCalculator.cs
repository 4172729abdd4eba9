/*
 * Computes the "U" value for a floor component as the length of the longest curve among its floor
 * outlines, passed through GlomerateValue.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DiMian, "U")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianUCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

			var element = RACDoc.GetElement(c.MainComponent.Id);
			var curves = element.GetFloorOutlines();
			// OrderByDescending is stable, so among equally long curves the first in outline order
			// wins: lengths 4, 6, 6 pick the first 6. First() throws InvalidOperationException if
			// GetFloorOutlines returns no curves.
			var curveLine = curves.OrderByDescending(t => t.Length).First();
			var length = curveLine.Length;
			result.DoubleValues.Add("U", GlomerateValue(length));

            return result;
        }
    }
}
