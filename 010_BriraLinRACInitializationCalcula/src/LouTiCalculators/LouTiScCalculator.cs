/*
 * Supplies the SC initialization value for a LouTi component by echoing the result already carried
 * in the calculator options.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LouTi, @"SC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiScCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算的主方法
        /// </summary>
        /// <param name="c">计算参数类</param>
        /// <returns>计算结果，如果要中断计算的时候，默认值下返回null</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            // This is a pass-through: no parameters are read and no conversion is applied before
            // the existing ResultMember value is returned.
            return c.ResultMember.Value;
        }

        
    }
}
