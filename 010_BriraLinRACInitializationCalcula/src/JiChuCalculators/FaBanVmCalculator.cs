/*
 * Computes the Gangjinzhidi "Vm" volume as the product of four factors: the parsed "底段" value, the
 * "截面形状" number, the elevation from GetBiaogao in the component's unit, and the GetTurang factor.
 * The product is stored unscaled in the result as a string, with unit M3.
 */
using System;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 独基成台体积计算器
    /// <remarks>
    ///  计算成台体积的关键的知道每一段的值。
    ///  对于条形独立基础体积的计算，首先要根据构件原点确定是除去原点的每一段的定义数据。
    ///  对每一段的判断主要是有形状，标高，土方。即只要知道 形状，标高，土方的值就能唯一确定每个段的体积。
    ///  进而也就可以确定整个构件的体积。
    ///  每一段的段文件公式：底段*形状*标高*土方*
    ///  底段 “底边长”  
    ///  形状 形状赋值为0 or 1 截面形状_矩形 = 0 截面形状_圆形= 1 通过判断取值
    ///  体积计算公式：
    ///  体积=1*圆形=1*(绝对值不用判断)（自定义板顶标高偏移-自定义板底标高偏移绝对值(要判断)） 组合绝对值（*回填土）   
    ///  </remarks>
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Gangjinzhidi, "Vm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanVmCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        /// <summary>
        /// 计算并提供截面类型的初始化计算器计算接口。
        /// </summary>
        /// <param name="c">计算器参数。</param>
        /// <returns>初始化结果。</returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            //底段，计算绝对值
            decimal secondDuanValue = Decimal.Parse(base.GetValueAndUnitFromTable(base.GetFormula("底段"), c.Component.Unit).Value);
            //截面形状，为类型，不用计算
            DataTable sectionShapeTable = base.GetFormula("截面形状");
            //截面形状值
            double sectionBaseValue = Decimal.ToDouble(base.GetValueAndUnitFromTable(sectionShapeTable, c.Component.Unit).NumberValue);
            //标高
            decimal biaogao = BaseCalculator.GetBiaogao(c, c.Component.Unit);
            //土方
            decimal turang = BaseCalculator.GetTurang(c);
            //体积 = 底段*形状*标高*土方
            decimal value = UnitCalc.Multiply(secondDuanValue, System.Convert.ToDecimal(sectionBaseValue), biaogao, turang);
            // Unlike the Dujichengtai volume, this product has no π factor, no VOLUMN_RATIO
            // scaling and no slope height, so it is reported as multiplied.
            InterResult result = new InterResult();
            result.Unit = Unit.M3;
            // Value receives value.ToString(), so the decimal's own text form, including any
            // trailing zeros it carries, is stored.
            result.Value = value.ToString();
            return result;
        }

        #endregion
    }
}
