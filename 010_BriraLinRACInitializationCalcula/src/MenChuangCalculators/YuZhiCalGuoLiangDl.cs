/*
 * Initialization calculator exported for ComponentType.YuZhiGuoLiang under key DL. It reuses
 * LiangCommonCalculator and keeps only the InterResult of its calculation.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YuZhiGuoLiang, "DL")]
    public class YuZhiCalGuoLiangDl : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The rebar info from the out parameter is discarded; callers get only the
            // InterResult.
            IRebarInfo rbif;
            return base.Calculate(c, out rbif);
        }
    }
}
