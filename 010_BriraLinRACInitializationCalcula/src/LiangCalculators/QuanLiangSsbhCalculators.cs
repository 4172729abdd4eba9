/*
 * Computes the SSBH quantity for QuanLiang components with BaseCalculator.CalcSsbhAmount, which
 * takes only the options. This class derives from BaseCalculator rather than
 * LiangCommonCalculator, so no Area value is passed.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "SSBH")]
    public class QuanLiangSsbhCalculators : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 总模板面积 = 底面积
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            // Calculate implements IInitializationCalculator directly, without override, and the
            // helper's value goes into the result as returned.
            var retVal = CalcSsbhAmount(c);
            return new InterResult
            {
                Success = true,
                Value = retVal

            };
        }

    }
}
