/*
 * Registers the HWST calculator for Tufang components. Its Calculate method hands the options to
 * the inherited CalcHwst and returns that value in an InterResult with Success set to true.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.TuFangCalculators
{
    /// <summary>
    /// 话外数量*
    /// 挖土带模板，支模加固，土方开挖采用放坡，高度小于或等于1.5米，深度大于2米，小于4米时话外部分，桩间需要挂网抹灰，加固砂浆用量的计算
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Tufang, "HWST")]
    public class DaJiKengHwstCalculator : BaseCalculator, IInitializationCalculator
    {

        /// <summary>
        /// This method implements IInitializationCalculator directly, because BaseCalculator is the
        /// parent and nothing is overridden.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            var retVal = CalcHwst(c);
            return new InterResult
            {
                Success = true,
                Value = retVal
            };
        }
    }
}
