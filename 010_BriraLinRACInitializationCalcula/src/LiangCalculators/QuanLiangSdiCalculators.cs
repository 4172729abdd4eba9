/*
 * Returns the Sdi quantity for QuanLiang components. It runs the same CalcGangAttribute call with
 * Area as the Sd calculator, forces the result to a double, and reports it as a successful
 * InterResult.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Sdi")]
    public class QuanLiangSdiCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// *墙的侧面积×0.0115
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
