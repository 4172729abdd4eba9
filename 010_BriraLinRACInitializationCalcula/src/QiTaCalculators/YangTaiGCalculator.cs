/*
 * Provides the YangTai initialization calculator keyed "G". Calculate passes its options straight
 * to the inherited SetProperty and returns whatever result comes back.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// Under NonShared, each request through this export gets a newly created instance.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "G")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiGCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);
            }
        }
    }
}
