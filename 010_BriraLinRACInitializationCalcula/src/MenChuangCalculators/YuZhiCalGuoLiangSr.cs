/*
 * Initialization calculator exported for ComponentType.YuZhiGuoLiang under key SR. It delegates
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YuZhiGuoLiang, "SR")]
    public class YuZhiCalGuoLiangSr : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The rebar info from the out parameter is dropped when the method returns.
            IRebarInfo rbif;
            return base.Calculate(c, out rbif);
        }
    }
}
