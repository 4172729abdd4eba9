/*
 * Produces the PBH quantity for QuanLiang components by passing the options and the inherited Area
 * value to CalcGangProductAmount and wrapping the number in a successful InterResult. The export
 * attributes register it under that component type and key, and NonShared gives each MEF import a
 * fresh instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;

using System.Dynamic;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "PBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangPbhCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 总模板面积 = 底面积
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override InterResult Calculate(CalculatorOptions c)
        {
            // The helper's value is stored unchanged, and nothing here can report failure, so
            // Success is true for any value returned.
            var retVal = CalcGangProductAmount(c, Area);
            return new InterResult
            {
                Success = true,
                Value = retVal

            };
        }
    }
}
