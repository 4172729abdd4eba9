/*
 * Facade calculator exported under key SGCL. It sets union off on the options and on their Inter
 * member, then returns whatever the inherited BaseCalculator.Calculate produces.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// NonShared makes MEF build a fresh instance for each import, so calculators do not share
    /// instance state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.FACADE, "SGCL")]
    public class MenLianChuangSgclCalculator : BaseCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //整合门联窗的设定
            c.IsUnion = false;
            c.Inter.IsUnion = false;
            return base.Calculate(c);
        }
    }
}
