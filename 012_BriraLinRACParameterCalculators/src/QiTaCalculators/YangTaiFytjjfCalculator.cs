/*
 * Computes a balcony edge volume for key FYTJJF from the stored template area and H1. It evaluates
 * the inherited formula ps_mj and saves the value, rounded to dlen + 1 decimals, as ModelVolume.
 * It reads the same inputs and writes the same result name as the CDWTFF calculator; only the
 * formula field differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
namespace BriraLin.RAC.ParameterCalculators.QiTaCalculators
{
    /*
     * 阳台翻边体积计算类
     */
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BalconyEdge, "FYTJJF")]
    public class YangTaiFytjjfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /*
         * 计算阳台翻边体积
         */
        public bool Calculate(ProjectParameterRuleItem ruleItem,
                              InterResult interRes,
                              CalculatorOptions opts)
        {
            /* 1，获取实例计算信息
             * 
             * 2，保存计算结果( Key = PropString.ModelVolume) */

            // 1.1，初始化变量表
            Dictionary<string, object> vrTable = new Dictionary<string, object>()
            {   
                // 间顶板侧模模板单块体积，mm³
                { "ModelVolume", 0.0 } 
            };
            // The generic read expects a template area to be present in interRes already, so a
            // value must exist under that name before this runs.
            try
            {
                // 1.2，获取计算参数数据
                double area = interRes.GetPropValue<double>(PropString.TemplateArea.GetAttrValue().ToString());
                // A missing H1 throws inside the try and ends in a logged false.
                int h1 = interRes.CalData.IntDic["H1"];
                // 1.3，构建公式解析器
                exparser.SetValue("area", area);
                exparser.SetValue("h1", h1);
                // 1.4，执行计算，锁定数值精度
                vrTable["ModelVolume"] = Math.Round(exparser.EvalDoubleValue(ps_mj), dlen + 1);
            }
            catch (Exception ex)
            {
                // 1.5，若出现异常，记录并返回false
                string message = "阳台翻边体积计算器异常：" + ex.Message;
                opts.Logger(this, message);
                // On failure SaveResults is skipped entirely.
                return false;
            }
            // 2，保存计算结果
            interRes.SaveResults(vrTable);
            return true;
        }
    }
}
