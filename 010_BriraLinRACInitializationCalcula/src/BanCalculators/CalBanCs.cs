/*
 * Exported under key "CS" as a model initialization calculator; it returns a new CalculateCs built
 * from the whole options object.
 */
using System.Windows;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    /// <summary>
    /// NonShared creation gives each import its own instance, so no calculator state is carried
    /// between calculations.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "CS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanCs : BaseCalculator,IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return new CalculateCs(c);
        }
    }
}
