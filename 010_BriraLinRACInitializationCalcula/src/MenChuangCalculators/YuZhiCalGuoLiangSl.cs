/*
 * Initialization calculator exported for ComponentType.YuZhiGuoLiang under key SL. It delegates
 * entirely to LiangCommonCalculator and returns only the InterResult.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YuZhiGuoLiang, "SL")]
    public class YuZhiCalGuoLiangSl : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The out parameter is required by the base overload, but the rebar info it yields is
            // not used.
            IRebarInfo rbif;
            return base.Calculate(c, out rbif);
        }
    }
}
