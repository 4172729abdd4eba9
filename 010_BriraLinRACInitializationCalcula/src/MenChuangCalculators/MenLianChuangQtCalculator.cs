/*
 * Facade calculator exported under key QT. It clears the union flag on the options and on their
 * Inter member, then runs the inherited BaseCalculator.Calculate.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.FACADE, "QT")]
    public class MenLianChuangQtCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //整合门联窗的设定
            c.IsUnion = false;
            c.Inter.IsUnion = false;
            // The modified options are passed on, and the base result is returned unchanged.
            return base.Calculate(c);
        }
    }
}
