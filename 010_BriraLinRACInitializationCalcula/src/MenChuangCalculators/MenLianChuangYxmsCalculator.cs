/*
 * Facade calculator exported under key YXMS. It clears the union flag on the options and on their
 * Inter member, then returns the result of the inherited BaseCalculator.Calculate.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.FACADE, "YXMS")]
    public class MenLianChuangYxmsCalculator : BaseCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //整合门联窗的设定
            c.IsUnion = false;
            c.Inter.IsUnion = false;
            // Only the union flags are changed here, and every other option reaches the base call
            // as the caller set it.
            return base.Calculate(c);
        }
    }
}
