/*
 * Registers a YangTai initialization calculator under the key "FYTY". Its Calculate hands the
 * options directly to the inherited SetProperty and returns that result unchanged.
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
    /// NonShared makes the composition container build a new instance for each import instead of
    /// reusing one.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "FYTY")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFytyCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);
            }
        }
    }
}
