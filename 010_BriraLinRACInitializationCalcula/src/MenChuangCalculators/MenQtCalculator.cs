/*
 * Registers the QT calculator for MenChuang components. Its result does not depend on any value of
 * the component.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
     /// <summary>
    /// 门窗_其它
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
         ComponentExport(typeof(IInitializationCalculator), ComponentType.MenChuang, "QT")]
    public class MenQtCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            return SafeChecking(c, delegate(MenChuang m)
            {
                // The delegate never reads m. It always returns a rounded 0 stored as
                // MMNumberDouble, wrapped by SafeChecking like the other MenChuang calculators.
                double length = 0;
                return new Parameter(Common.Round(length), PersistType.MMNumberDouble);
            });
        }
    }
}
