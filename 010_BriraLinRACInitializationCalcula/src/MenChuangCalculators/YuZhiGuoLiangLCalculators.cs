/*
 * Initialization calculator exported for ComponentType.YuZhiGuoLiang under key L. It reuses
 * LiangCommonCalculator and passes back only the InterResult of its calculation.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.InitializationCalculators.LiangCalculators;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    //过梁
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YuZhiGuoLiang, "L")]
    public class YuZhiGuoLiangLCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The rebar info returned through the out parameter is discarded; only the InterResult
            // reaches the caller.
            IRebarInfo rbif;
            return base.Calculate(c, out rbif);
        }
    }
}
