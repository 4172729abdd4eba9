/*
 * Exported as the ZHU calculator for "XJQW", with a new instance for each import. Calculate finds
 * the root instance of the given component and returns 0, converted to InterResult, for every
 * input.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "XJQW")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuXjqwCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions o)
        {
            ModelInstance rootInst = DomainUtil.FindRoot(o.ComponentInstance.GetDomain(), o.ComponentInstance);
            return 0;
        }
    }
}
