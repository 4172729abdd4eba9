/*
 * Exported under key "U" as a model initialization calculator, this returns whatever the inherited
 * CalculateQzU yields for the father instance.
 */
using System.ComponentModel.Composition;
using System.Windows;

using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "U")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanU : BaseCalculator,IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Only FatherInstance is passed; c.Component plays no part in this result.
            return CalculateQzU(c.FatherInstance);
        }
    }
}
