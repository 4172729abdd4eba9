/*
 * Computes a balcony edge template area for key FYMBMJJF. It takes the integer dimensions L1 to L4
 * and H1 from interRes.CalData and evaluates the inherited formula ps_mianji through the
 * expression parser. The result, rounded to dlen decimals, is saved under the name TemplateArea.
 * Any failure is logged through opts.Logger and returns false.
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
     * 阳台翻边模板累计总面积计算器类,继承自参数计算器基类
     */
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BalconyEdge, "FYMBMJJF")]
    public class YangTaiFymbmjjfCalculator : BaseParameterCalculator, IParameterCalculator
    {   
        /*
         * 计算阳台翻边模板面积
         */
        public bool Calculate(ProjectParameterRuleItem ruleItem,
                              InterResult interRes,
                              CalculatorOptions opts)
        {
            /* 1，获取实例计算信息
             * 
             * 2，保存计算结果( Key = PropString.TemplateArea) */

            // 1.1，初始化变量表
            Dictionary<string, object> vrTable = new Dictionary<string, object>()
            {   
                // 间顶板侧模模板单块面积，mm²
                { "TemplateArea", 0.0 } 
            };
            try
            {
                // 1.2，获取计算参数数据
                int l1 = interRes.CalData.IntDic["L1"];
                // Each lookup throws KeyNotFoundException when its key is absent, and the catch
                // turns that into a logged false, so all five dimensions must be present.
                int l2 = interRes.CalData.IntDic["L2"];
                int l3 = interRes.CalData.IntDic["L3"];
                int l4 = interRes.CalData.IntDic["L4"];
                int h1 = interRes.CalData.IntDic["H1"];
                // 1.3，构建公式解析器
                exparser.SetValue("l1", l1);
                exparser.SetValue("l2", l2);
                exparser.SetValue("l3", l3);
                exparser.SetValue("l4", l4);
                // The area keeps dlen decimals, one fewer than the two volume calculators keep for
                // ModelVolume.
                exparser.SetValue("h1", h1);
                // 1.4，执行计算，锁定数值精度
                vrTable["TemplateArea"] = Math.Round(exparser.EvalDoubleValue(ps_mianji), dlen);
            }
            catch (Exception ex)
            {
                // 1.5，若出现异常，记录并返回false
                string message = "阳台翻边模板累计总面积计算器异常：" + ex.Message;
                // The logged message carries the exception text, which distinguishes a missing
                // dimension from a formula error.
                opts.Logger(this, message);
                return false;
            }
            // 2，保存计算结果
            interRes.SaveResults(vrTable);
            // This point is reached only after evaluation succeeds, so the save never stores the
            // untouched preset 0.0.
            return true;
        }
    }
}
