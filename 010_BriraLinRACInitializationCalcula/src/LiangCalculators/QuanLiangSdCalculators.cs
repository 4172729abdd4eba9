/*
 * Returns the Sd quantity for QuanLiang components. It calls CalcGangAttribute from
 * LiangCommonCalculator with the options and the inherited Area, converts the result to a double,
 * and wraps it in an InterResult marked successful.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;

using System.Dynamic;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Sd")]
    public class QuanLiangSdCalculators : LiangCommonCalculator, IInitializationCalculator
    {

        /// <summary>
        /// *墙的侧面积×0.0065
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override InterResult Calculate(CalculatorOptions c)
        {
            var retVal = Convert.ToDouble(base.CalcGangAttribute(c, Area));
            return new InterResult
            {
                Success = true,
                Value = retVal

            };
        }
    }
}
