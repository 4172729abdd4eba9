/*
 * Produces the VPBH quantity for QuanLiang components with CalcGangProductAmount, given the
 * options and the inherited Area. These are the same helper and the same arguments as in the PBH
 * calculator, and the result is wrapped in a successful InterResult.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB;

using System.Dynamic;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "VPBH")]

    public class QuanLiangVpbhCalculators : LiangCommonCalculator, IInitializationCalculator
    {

        /// <summary>
        /// 总模板面积 = 侧面积
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override InterResult Calculate(CalculatorOptions c)
        {
            // Any failure inside the helper surfaces as an exception, because Success is set to
            // true without checking retVal.
            var retVal = CalcGangProductAmount(c, Area);
            return new InterResult
            {
                Success = true,
                Value = retVal

            };
        }
    }
}
