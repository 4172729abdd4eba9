/*
 * Exported as the ZHU calculator for "DGD", with a new instance for each import. Calculate stores
 * the component instance as CurrentCalculatedInstance, then returns the inherited GetZhuHzb()
 * double, which converts to InterResult.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuDgdCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions o)
        {
            this.CurrentCalculatedInstance = o.ComponentInstance;
            return this.GetZhuHzb();
        }
    }
}
