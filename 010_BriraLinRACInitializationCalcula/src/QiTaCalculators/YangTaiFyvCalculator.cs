/*
 * Exports the YangTai initialization calculator for key "FYV". Calculate forwards its options to
 * the inherited SetProperty, with no branching or extra steps of its own.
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
    /// The YangTai type plus "FYV" key is how this class gets picked; NonShared gives each import
    /// its own instance.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "FYV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFyvCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);
            }
        }
    }
}
