/*
 * Exported under key "TPb" as a model initialization calculator, this returns whatever the
 * inherited CalculateQzTpb yields for the father instance.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Model, "TPb")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanTpb : BaseCalculator,IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Only FatherInstance is passed; c.Component plays no part in this result.
            return CalculateQzTpb(c.FatherInstance);
        }
    }
}
