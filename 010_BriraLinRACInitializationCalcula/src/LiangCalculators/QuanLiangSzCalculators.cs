/*
 * Answers every Sz request for QuanLiang components with the constant 1.0. The calculator options
 * are never read, so the output does not depend on the component.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QuanLiang, "Sz")]
    public class QuanLiangSzCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// *测试
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override InterResult Calculate(CalculatorOptions c)
        {
            object retVal = null;
            retVal = 1;
            return new InterResult
            {
                Success = true,
                Value = System.Convert.ToDouble(retVal)

            };
        }
    }
}
