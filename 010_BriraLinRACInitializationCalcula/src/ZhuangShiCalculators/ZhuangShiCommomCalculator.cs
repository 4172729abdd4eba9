/*
 * Gives finish calculators a volume taken from three named instance parameters instead of from
 * geometry. The height, width and length values are read as text, converted to doubles, multiplied
 * together, then scaled by 304.8 cubed.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    public partial class ZhuangShiCommomCalculator : BaseCalculator
    {
        #region 计算体积（长*宽*高）
        /// <summary>
        /// 计算体积（长*宽*高）
        /// </summary>
        /// <param name="calculatorOptions"></param>
        /// <param name="heightValueName">高度参数（“CBM_HEIGHT”）</param>
        /// <param name="widthValueName">宽度参数（“CBM_WIDTH”）</param>
        /// <param name="Lenth">长度参数（“CBM_LENGTH”）</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double VolumnCalculate(CalculatorOptions calculatorOptions, string heightValueName, string widthValueName, string Lenth)
        {
            var heightValue = calculatorOptions.ModelInstance.GetParameter(heightValueName).Value.ValueText.ConvertToDouble();
            var widthValue = calculatorOptions.ModelInstance.GetParameter(widthValueName).Value.ValueText.ConvertToDouble();
            var lenthValue = calculatorOptions.ModelInstance.GetParameter(Lenth).Value.ValueText.ConvertToDouble();
            // 304.8 cubed is 28,316,846.592. For example, height 2, width 0.5 and length 3 give 3
            // × 28,316,846.592 = 84,950,539.776.
            return (heightValue * widthValue * lenthValue) * 304.8 * 304.8 * 304.8;
        }
        #endregion

    }
}
