/*
 * Registers the independent-base calculator under key JCMMJ. When run, it only records in interRes
 * the calculator name CalRftAreaNjcSides together with the table constraint taken from opts, and
 * it writes no side-area value.
 */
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
     * 独基-独基承台->计算->算量信息->侧面积参数计算器
     * 原名：CalRftAreaNjcSides
     * */
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.IndependentBase, "JCMMJ")]
    public class CalDuJiChengTaiJcmmj : BaseParameterCalculator, IParameterCalculator
    {
        /*
         * 扩展点：计算的种植钢筋侧面积
         * */
        public bool Calculate(ProjectParameterRuleItem ruleItem,
                              InterResult interRes,
                              CalculatorOptions opts)
        {
            /* 
             模板的侧边面积=锥台斜边长度*侧边靠近锥台侧的周长
             （１）Key = PropString.TemplateSidePerimeter；
             */
            // 获取独基表约束
            string constraint = Utils.GetConstraintByOpts(opts);
            // 设置计算器通用属性参数
            interRes.SetStrDic(PropString.OCCurrentCalculator.GetAttrValue().ToString(), "CalRftAreaNjcSides", constraint);

            // Reaching here always reports success. An exception from either call above is not
            // caught, so it propagates to the caller instead of becoming false.
            return true;
        }

    }
}
