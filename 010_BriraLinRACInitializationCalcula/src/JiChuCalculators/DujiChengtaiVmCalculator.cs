/*
 * Computes the Dujichengtai "Vm" volume as the product of six factors taken from the same
 * CalculatorOptions: the parsed "底段" value, the "截面形状" number times π, the elevation from
 * GetBiaogao, the factor from DaxiaoToubiaogao, the GetTurang factor and the GetWatuFangHight
 * height. The section-shape table is fetched once and used twice, for DaxiaoToubiaogao and for the
 * shape number. The product is scaled by RacUnit.VOLUMN_RATIO and returned as a double in M3.
 */
using System;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using RacUnit = BriraLin.RAC.Geometry.Unit;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Data;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// 独基成台体积计算器
    /// <remarks>
    /// 计算成台体积的关键是首先要找到每一个段的值。
    /// 然后对段的形状进行分类，不同的形状类型采用不用的算法公式进行计算。<br/>
    /// 其每一段的段文件公式为：<br/>
    /// 底段*形状*标高*（挖土方斜率顶半径，土方还是挖土方取决于材质是否是回填土）*（挖土方斜率高度）
    /// 其取值方式如下：<br/>
    /// 底段需要判断如果成台面是平的也就是没有挖土方斜率和挖土方斜率高度则取值为状态尺寸信息里的底边长<br/>
    /// 形状则需要判断截面形状属性如果是矩形则取值为矩形，圆形则取值为圆形<br/>
    /// 标高需要判断是否存在自定义板顶标高偏移和自定义板底标高偏移则两个属性进行相加取绝对值，反之则取覆盖高度信息里的高度属性绝对值<br/>
    /// 土方则需要判断放们前构件材质信息里的材质名称如果是“回填土”则则返回挖土方斜率顶半径的绝对值反之则返回1<br/>
    /// 挖土方斜率高度则需要判断是否有挖土方斜率高度存在存在则取该值的绝对值反之则返回状态尺寸信息里的带师弟长的绝对值<br/>
    /// </remarks>
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Dujichengtai, "Vm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DujiChengtaiVmCalculator : BaseCalculator, IInitializationCalculator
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
            //大小头
            double da = DaxiaoToubiaogao(c, sectionShapeTable);
            //截面形状值
            double sectionBaseValue = Decimal.ToDouble(base.GetValueAndUnitFromTable(sectionShapeTable, c.Component.Unit).NumberValue);
            //标高
            decimal biaogao = BaseCalculator.GetBiaogao(c, c.Component.Unit);
            //土方
            decimal turang = BaseCalculator.GetTurang(c);
            //挖土方斜率高度
            decimal hight = BaseCalculator.GetWatuFangHight(c);
            //体积 = 底段*形状*标高*大小头*土方*挖土方高度
            decimal value = UnitCalc.Multiply(secondDuanValue, System.Convert.ToDecimal(sectionBaseValue * Math.PI), biaogao, System.Convert.ToDecimal(da), turang, hight) * RacUnit.VOLUMN_RATIO;
            // The value being returned is a plain product. A zero in any factor, for example a
            // zero "底段" or a zero GetTurang result, gives a zero volume.
            InterResult result = new InterResult();
            result.Unit = RacUnit.M3;
            // The decimal product is cast to double here, so digits beyond double precision are
            // lost in the stored result.
            result.Value = (double)value;
            return result;
        }

        #endregion
    }
}
