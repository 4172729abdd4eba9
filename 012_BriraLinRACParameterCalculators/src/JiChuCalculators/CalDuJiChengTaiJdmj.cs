/*
 * Computes the bottom formwork area of an independent base for key JDMJ. Calculate first tags
 * interRes with the calculator name CalRftAreaJcBottom and the table constraint. It then reads the
 * two floor edges and the side slope width and loads them into the inherited expression parser.
 * Finally it takes the area from the face list stored under FaceObj and saves it as
 * TemplateFloorArea. It returns false only when a step inside the try throws.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators.JiChuCalculators
{
    /*
    * 独基-独基承台->计算->算量信息->底模面积参数计算器
    * 原名：CalRftAreaJcBottom
     * */
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.IndependentBase, "JDMJ")]
    public class CalDuJiChengTaiJdmj : BaseParameterCalculator, IParameterCalculator
    {
        /*
         * 扩展点：种植钢筋侧面积
         * */
        public bool Calculate(ProjectParameterRuleItem ruleItem,
                              InterResult interRes,
                              CalculatorOptions opts)
        {
            /* 
             计算模板底边面积
             F = {（a + 2 * 增加值1 + 2×侧边坡度宽度） * （b + 2 * 增加值1 + 2×侧边坡度宽度）
             （１）Key = PropString.TemplateFloorArea；
             */

            // 获取独基表约束
            string constraint = Utils.GetConstraintByOpts(opts);
            // 设置计算器通用属性参数
            interRes.SetStrDic(PropString.OCCurrentCalculator.GetAttrValue().ToString(), "CalRftAreaJcBottom", constraint);

            // 缺省值
            double result = default(double);
            // 获取实例数据
            double a, b, c;
            // These unboxing casts sit outside the try. A null value, or a value boxed as another
            // type such as int, throws to the caller rather than producing false.
            a = (double)interRes.GetPropValue(PropString.CalFloorEdge1.GetAttrValue().ToString());
            b = (double)interRes.GetPropValue(PropString.CalFloorEdge2.GetAttrValue().ToString());
            c = (double)interRes.GetPropValue(PropString.SideSlopeWidth.GetAttrValue().ToString());
            try
            {
                // 构建公式解析器
                exparser.SetValue("a", a);
                exparser.SetValue("b", b);
                exparser.SetValue("c", c);
                // 增加值1 is a fixed 120 rather than a value read from the instance.
                exparser.SetValue("增加值1", 120);
                // 执行求值，锁定数值精度
                result = ((IList<IFace>)interRes.GetPropValue(PropString.FaceObj.GetAttrValue().ToString())).GetFaceArea(0);
            }
            catch
            {   // 若出现异常，则返回false即可
                // A failure here, for example a FaceObj value that is not an IList<IFace>, means
                // TemplateFloorArea is not written by this call.
                return false;
            }
            // 保存计算结果
            interRes.SetDoubleDic(PropString.TemplateFloorArea.GetAttrValue().ToString(), result);
            // Success is reported only after the area has been stored.
            return true;
        }

    }
}
