/*
 * Facade calculator exported under key SGWZ. It clears union on the options and on their Inter
 * member, then defers to BaseCalculator.Calculate.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.FACADE, "SGWZ")]
    public class MenLianChuangSgwzCalculator : BaseCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //整合门联窗的设定
            c.IsUnion = false;
            // The Inter flag is cleared as well as the top-level one, so neither carries a union
            // setting into the base call.
            c.Inter.IsUnion = false;
            return base.Calculate(c);
        }
    }
}
