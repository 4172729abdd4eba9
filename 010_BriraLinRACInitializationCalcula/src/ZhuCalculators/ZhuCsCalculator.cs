/*
 * Exported as the ZHU calculator for "CS", with a new instance for each import. Calculate looks up
 * the root instance of the given component and returns InterResult.Blank for every input.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "CS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuCsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions o)
        {
            ModelInstance rootInst = DomainUtil.FindRoot(o.ComponentInstance.GetDomain(), o.ComponentInstance);
            return InterResult.Blank;
        }
    }
}
