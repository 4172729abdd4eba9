using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    /// <summary>
    /// Exported for LouTi under key "Sx"; NonShared creates a new instance per import.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LouTi, @"Sx")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSxCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算的主方法
        /// </summary>
        /// <param name="c">计算参数类</param>
        /// <returns>计算结果，如果要中断计算的时候，默认值下返回null</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            // Passes the existing ResultMember value through unchanged; nothing is derived here.
            return c.ResultMember.Value;
        }
        
    }
}
