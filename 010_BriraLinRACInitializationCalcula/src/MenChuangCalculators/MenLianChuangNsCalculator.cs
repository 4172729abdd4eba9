/*
 * Facade calculator exported under key NS that turns union off on the options and leaves the rest
 * of the work to the inherited BaseCalculator.Calculate.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.FACADE, "NS")]
    public class MenLianChuangNsCalculator : BaseCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //整合门联窗的设定
            c.IsUnion = false;
            // Both the options flag and its Inter flag are cleared before the base call, so the
            // base call receives union off on both.
            c.Inter.IsUnion = false;
            return base.Calculate(c);
        }
    }
}
