/*
 * Exported as the ZHU calculator for "XJMH", with a new instance for each import. Calculate does
 * no lookup and returns InterResult.Blank for every input.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "XJMH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuXjmhCalculator : BaseCalculator, IInitializationCalculator
    {

        public InterResult Calculate(CalculatorOptions o)
        {
            return InterResult.Blank;
            
        }

    }
}
