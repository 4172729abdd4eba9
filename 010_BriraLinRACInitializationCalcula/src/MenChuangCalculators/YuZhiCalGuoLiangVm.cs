/*
 * Initialization calculator exported for ComponentType.YuZhiGuoLiang under key Vm. It passes the
 * options unchanged to BaseCalculator.Calculate.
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
    //过梁
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YuZhiGuoLiang, "Vm")]
    public class YuZhiCalGuoLiangVm : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// This class derives from BaseCalculator, not LiangCommonCalculator, so there is no rebar
        /// out parameter to handle.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return base.Calculate(c);
        }
    }
}
