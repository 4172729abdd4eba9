/*
 * Exported as the ZHU calculator for "TQF", with a new instance for each import. Calculate returns
 * a MultipleResult holding only the DAN_WEI value looked up for the given options, appended
 * without a second argument.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "TQF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuTqfCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions o)
        {
            MultipleResult res = new MultipleResult();
            res.AppendResult(this.GetNullableValue(o, MagicResourceCodePart.DAN_WEI));
            return res;
        }
    }
}
