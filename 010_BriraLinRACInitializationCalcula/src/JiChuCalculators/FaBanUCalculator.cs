/*
 * Computes the Gangjinzhidi "U" bottom rebar layer count. When the "钢筋之间距离" value is zero, the
 * count comes from the "选择层数" formula. Otherwise CalcFaBanUByJiangeju derives the count from four
 * inputs: a length or a width, two fixed offsets, a cover length chosen by material, and the
 * spacing. Both paths end in base.Convert with the component's unit.
 */
using System;
using System.Text;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 底部钢筋层数计算器。
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.Gangjinzhidi,"U")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanUCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        /// <summary>
        /// 计算并提供构件自身参数的初始化计算器计算接口。
        /// </summary>
        /// <param name="c">计算器参数。</param>
        /// <returns>初始化结果。</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            //公式表达式：钢筋之间距离 类型参数 = 自动
            UnitValueData data = base.GetValueAndUnitFromTable(base.GetFormula("钢筋之间距离"), c.Component.Unit);
            // A zero spacing cannot be divided by, so the stored "选择层数" value replaces the derived
            // count.
            if (data.Value == 0)
            {
                data = base.GetValueAndUnitFromTable(base.GetFormula("选择层数"), c.Component.Unit);
            }
            else
            {
                // PureText is rewritten from the computed count, so the text matches the numeric
                // value that Convert receives.
                data.Value =(Decimal)this.CalcFaBanUByJiangeju(c);
                data.PureText = data.Value.ToString();
            }
            return base.Convert(data, c.Component.Unit);
  
        }

        #endregion


        /// <summary>
        /// 返回底部钢筋层数
        /// 层数=（长度-2*60-混凝土保护层）/钢筋之间距离 参数形式 = 自动
        /// 层数=（宽度-2*50-50-混凝土保护层）/钢筋之间距离 参数形式 = 手动
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private double CalcFaBanUByJiangeju(CalculatorOptions c)
        {
            // The material picks which cover length is subtracted: "Y0(板)" uses GetHZT_KZCD_BANQZ,
            // and any other material uses GetHZT_KZCD.
            string cailiao = GetFormula("选择材质").CalculatorResult.Value;
            string type = GetFormula("穿板筋牵引定位形式").CalculatorResult.Value;
            double kzkzcd = 0;
            if (cailiao == "Y0(板)")
            {
                kzkzcd = TextHelper.GetHZT_KZCD_BANQZ(c);
            }
            else
            {
                kzkzcd = TextHelper.GetHZT_KZCD(c);
            }
            //返回c表达式的值
            if (type == "自动")
            {
                //长度
                double length = BaseCalculator.GetHZTLength(c, c.Component.Unit);
                string str = GetFormula("钢筋之间距离").Expression;
                double jianggouju = TextHelper.GetshuzhuValue(str);
                // The count is rounded up, because truncation drops any remainder and a positive
                // remainder adds one layer. For example, length 2000, cover 40 and spacing 200
                // give 1840/200 = 9.2, which truncates to 9; the remainder of 40 is positive, so
                // the count is 10.
                int ceng = (int)((length - 2 * 60 - kzkzcd) / jianggouju);
                if (((int)(length - 2 * 60 - kzkzcd)) % ((int)jianggouju) > 0)
                {
                    ceng++;
                }
                return ceng;
            }
            else
            {
                //宽度
                double width = BaseCalculator.GetHZTWidth(c, c.Component.Unit);
                //mm
                string str = GetFormula("钢筋之间距离").Expression;
                double jianggouju = TextHelper.GetshuzhuValue(str);
                // Both operands are cast to int before dividing. For example, width 1500, cover 40
                // and spacing 150 give 1310/150 = 8 with remainder 110, so the count is 9.
                int ceng = (int)(width - 2 * 50 - 50.0 - kzkzcd) / (int)(jianggouju);
                if (((int)(width - 2 * 50 - 50 - kzkzcd)) % ((int)jianggouju) > 0)
                {
                    ceng++;
                }
                return ceng;
            }
        }
    }
}
