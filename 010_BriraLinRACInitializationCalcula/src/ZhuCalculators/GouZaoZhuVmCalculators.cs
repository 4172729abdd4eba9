/*
 * Registers, under component type Colligation and key "Vm", an initialization calculator whose
 * result is taken unchanged from the inherited PropertyUpdateComponentTV helper.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// NonShared makes MEF build a new instance for each import, so no calculator state is shared
    /// between requests.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Colligation, "Vm")] 
    public class GouZaoZhuVmCalculators : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            return this.PropertyUpdateComponentTV(options);
        }
    }
}
