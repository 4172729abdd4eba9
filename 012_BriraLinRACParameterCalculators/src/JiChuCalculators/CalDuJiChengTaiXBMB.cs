/*
 * Computes the trimming formwork area of an independent base for key XBMB. Calculate tags interRes
 * with the calculator name CalDuJiChengTaiXBMB and the table constraint. It reads both floor edges
 * plus the trim length and the trim slope width, and loads them into the inherited expression
 * parser. It then takes the area from the face list under FaceObj and saves it as
 * TemplateFinishingArea. The steps match the JDMJ calculator, with two extra inputs.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.ParameterCalculators.JiChuCalculators
{
    /*
    * 独基-独基承台->计算->算量信息->修边面积参数计算器
    * 原名：CalRftAreaJc
    * */
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.IndependentBase, "XBMB")]
    public class CalDuJiChengTaiXBMB : BaseParameterCalculator, IParameterCalculator
    {
        /*
         * 扩展点：修边模板-四角锥-直角（单块面积），计算种植钢筋的侧面积
         * */
        public bool Calculate(ProjectParameterRuleItem ruleItem,
                              InterResult interRes,
                              CalculatorOptions opts)
        {
            /* 
           修边模板-四角锥-直角（单块面积）=（d1 * d2） /2
            F = {（a + 2 * 增加值1 + 2×侧边坡度宽度）  + （b + 2 * 增加值1 + 2×侧边坡度宽度）} * d1 + {（a + 2 * 增加值1 + 2×侧边坡度宽度） * （b + 2 * 增加值1 + 2×侧边坡度宽度）
            （１）Key = PropString.TemplateFinishingArea；
            */

            // 获取独基表约束
            string constraint = Utils.GetConstraintByOpts(opts);
            // 设置计算器通用属性参数
            interRes.SetStrDic(PropString.OCCurrentCalculator.GetAttrValue().ToString(), "CalDuJiChengTaiXBMB", constraint);

            // 缺省值
            double result = default(double);
            // 获取实例数据
            double a, b, c, d;
            // These unboxing casts run outside the try. A null or non-double value, such as a
            // boxed int, throws to the caller instead of yielding false.
            a = (double)interRes.GetPropValue(PropString.CalFloorEdge1.GetAttrValue().ToString());
            b = (double)interRes.GetPropValue(PropString.CalFloorEdge2.GetAttrValue().ToString());
            c = (double)interRes.GetPropValue(PropString.FiniteLength.GetAttrValue().ToString());
            d = (double)interRes.GetPropValue(PropString.FiniteSlopeWidth.GetAttrValue().ToString());
            try
            {
                // 构建公式解析器
                exparser.SetValue("a", a);
                exparser.SetValue("b", b);
                exparser.SetValue("c", c);
                exparser.SetValue("d", d);
                exparser.SetValue("增加值1", 120);
                // d1 and d2 receive the same values as c and d, so the trim length and width are
                // each bound under two names, with 增加值1 again fixed at 120.
                exparser.SetValue("d1", c);//设置长度
                exparser.SetValue("d2", d);//设置宽度
                // 执行求值，锁定数值精度
                result = ((IList<IFace>)interRes.GetPropValue(PropString.FaceObj.GetAttrValue().ToString())).GetFaceArea(0);
            }
            catch
            {   // 若出现异常，则返回false即可
                // Returning here skips the save, so TemplateFinishingArea is not written by this
                // call.
                return false;
            }
            // 保存计算结果
            interRes.SetDoubleDic(PropString.TemplateFinishingArea.GetAttrValue().ToString(), result);
            // True is returned only once the area has been stored.
            return true;
        }
    }
}
