/*
 * Produces the Vm quantity for QuanLiang components by calling CalcGangAttribute with the options
 * and the inherited Area. The raw return value is placed in an InterResult that is always marked
 * successful.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Vm")]
    public class QuanLiangVmCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 总模板面积 = 侧面积
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override InterResult Calculate(CalculatorOptions c)
        {
            var retVal = CalcGangAttribute(c, Area);
            return new InterResult
            {
                Success = true,
                Value = retVal

            };
        }
    }
}
