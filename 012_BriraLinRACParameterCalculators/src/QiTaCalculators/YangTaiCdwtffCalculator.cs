/*
 * Computes a balcony edge volume for key CDWTFF. It uses the template area already held in
 * interRes and the integer H1, evaluates the inherited formula ps_tj and saves the rounded value
 * as ModelVolume. Any failure is logged through opts.Logger and reported as false, with nothing
 * saved.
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
     * 阳台翻边形态->处到未尾非非算量公式（顶）计算器
     */
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BalconyEdge, "CDWTFF")]
    public class YangTaiCdwtffCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /* 阳台翻边形态->处到未尾非非算量公式（顶）解析计算器
         */
        public bool Calculate(ProjectParameterRuleItem ruleItem,
                              InterResult interRes,
                              CalculatorOptions opts)
        {   
            /* 1，获取实例计算信息
             *
             * 2，保存计算结果 */

            // 1.1，初始化变量表
            Dictionary<string, object> vrTable = new Dictionary<string, object> 
            {
                // 间顶板侧模模板单块体积，mm³
                {"ModelVolume", 0.0}
            };
            // Everything that can fail sits inside this try, so missing inputs and formula errors
            // all end in the same logged false.
            try 
            {
                // 1.2，获取计算参数数据
                double area = interRes.GetPropValue<double>(PropString.TemplateArea.GetAttrValue().ToString());
                // H1 comes from the integer table, and a missing key throws KeyNotFoundException,
                // which the catch below handles.
                int h1 = interRes.CalData.IntDic["H1"];
                // 1.3，构建公式解析器
                exparser.SetValue("area", area);
                // The result keeps one decimal more than dlen, using Math.Round's default to-even
                // rule: if dlen is 2, 1.23456 is stored as 1.235.
                exparser.SetValue("h1", h1);
                // 1.3，执行求值
                vrTable["ModelVolume"] = Math.Round(exparser.EvalDoubleValue(ps_tj), dlen + 1);
            } 
            catch (Exception ex) 
            {   
                // 1.4，出现异常时记录并返回false
                string message = "阳台翻边形态->处到未尾非非算量公式（顶）计算器异常：" + ex.Message;
                opts.Logger(this, message);
                // Returning before SaveResults means the preset 0.0 is not saved either, so no
                // ModelVolume is written on failure.
                return false;                
            }
            // 2，保存计算结果
            interRes.SaveResults(vrTable);
            return true;
         }
        
    }
}
