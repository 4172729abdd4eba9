/*
 * Computes the SW value for a LouTi component as half of a span plus half of the polymer height.
 * The span depends on the angle: near π/2 or 3π/2 radians the LouTiLength is used, otherwise a
 * width from GetChidLouTiWide. That width prefers the LouTiWide default of the first mapped LouTi
 * component over the current calculator's own.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LouTi, @"SW")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSwCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 计算的主方法
        /// </summary>
        /// <param name="c">计算参数类</param>
        /// <returns>计算结果，如果要中断计算的时候，默认值下返回null</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            // 需要参与计算的参数
            var data = c.Caculator.GetCalculatorDefaultValue(P.Angle, 0.0);
            double lineLength = c.Caculator.GetCalculatorDefaultValue(P.LouTiLength, 0.0);
            // 高度
            double polymerHeight = 0.0;

            // The polymer height is added in both branches, so only the span term depends on the
            // angle.
            polymerHeight = this.GetPolymerHeight(c);
            double wide = this.GetChidLouTiWide(c);

            // Compares against the radian values 1.5708 and 4.7124; a tolerance of one unit in the
            // last given decimal lets computed right-angle values take the length branch.
            if (Math.Abs(data - 1.5708) <= 0.0001 || Math.Abs(data - 4.7124) <= 0.0001)
            {
                // Example: length 3000 and height 200 give 1500 + 100 = 1600.
                return this.GetCalculationResult((lineLength / 2) + (polymerHeight / 2));

            }
            else
            {
                // Example: angle 0, width 1200 and height 200 give 600 + 100 = 700.
                return this.GetCalculationResult((wide / 2) + (polymerHeight / 2)) ;
            }
        }
        /// <summary>
        /// 拉高宽
        /// </summary>
        /// <param name="c">计算参数</param>
        /// <returns>拉高宽</returns>
        private double GetChidLouTiWide(CalculatorOptions c)
        {
            // This is the fallback, 0.0 when unset, used when no mapped component is a LouTi.
            var result = c.Caculator.GetCalculatorDefaultValue(P.LouTiWide, 0.0);

            foreach (var componentDatasComponent in c.MappingComponents)
            {
                if (componentDatasComponent.Component == null)
                {
                    continue;
                }

                // Null components are skipped above, and the loop stops at the first LouTi, so
                // later matches are ignored.
                if (componentDatasComponent.Component.GetComponentType() == ComponentType.LouTi)
                {
                    result = componentDatasComponent.Component.Calculator[P.LouTiWide].DefaultValue.To<double>();
                    break;
                }
            }

            return result;
        }
    }
}
