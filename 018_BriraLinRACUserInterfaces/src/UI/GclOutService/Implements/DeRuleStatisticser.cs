/*
 * Picks the output rules that apply to a model instance by checking each rule's numeric conditions
 * against the instance's parameters, and looks up a component property by its identifier.
 * GetOutputRules gets the instance's adapter from AdaptersManager, reads only its first output
 * component item, and keeps each combination item whose conditions all hold. GetProperty does not
 * depend on it and takes a ComponentInstance rather than a ModelInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Tools;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Implements
{
    /// <summary>
    /// 拆除工程量统计器
    /// </summary>
    public class DeRuleStatisticser : IRuleStatisticser
    {
        /// <summary>
        /// 模型管理器
        /// </summary>
        private readonly IRevitModelManager _revitModelManager;

        /// <summary>
        /// 拆除工程量统计器构造函数
        /// </summary>
        /// <param name="revitModelManager">模型管理器</param>
        public DeRuleStatisticser(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
        }

        /// <summary>
        /// 获取属性价格
        /// </summary>
        /// <param name="instance">构件模型对象</param>
        /// <param name="propertyIdentify">属性标识</param>
        /// <returns>属性价格</returns>
        public ComponentProperty GetProperty(ComponentInstance instance, string propertyIdentify)
        {
            // Returns the first property whose Identify equals propertyIdentify, using ordinal
            // string equality. If nothing matches, it returns the default value, so callers must
            // handle a missing identifier. When identifiers repeat, the earliest one wins.
            ComponentProperty result = default(ComponentProperty);
            var property = instance.Properties.FirstOrDefault(p => p.Identify == propertyIdentify);
            if (property != default(ComponentProperty))
                result = property;

            return result;
        }

        /// <summary>
        /// 获取符合输出规则的子规则
        /// </summary>
        /// <param name="instance">构件模型对象</param>
        /// <returns>符合输出规则的子规则</returns>
        public IList<QuantitiesCombinationItem> GetOutputRules(ModelInstance instance)
        {
            // Only the adapter's first output component item is read and any later items are
            // ignored. When there is none, the method returns an empty list, not null.
            var componentItem = AdaptersManager.GetAdapterByComponentInstance(instance).OutputComponentItems
                .FirstOrDefault();
            IList<QuantitiesCombinationItem> validRules = new List<QuantitiesCombinationItem>();

            //返回满足输出条件的规则列表
            if (componentItem != default(ModelDeAdapterOutputComponentItem))
            {
                // Accepted rules are added in their order in OutputCombinationItems.
                foreach (var outputRule in componentItem.OutputCombinationItems)
                {
                    //Check是否有空的输出条件，如果是，则跳出此Check
                    if (outputRule.OutputConditions.Count <= 0) continue;
                    // Counts the conditions that hold. A rule is accepted only when this count
                    // equals its number of conditions, so the conditions combine as a logical AND.
                    int checkCount = 0;

                    //Check回路条件
                    foreach (var rule in outputRule.OutputConditions)
                    {
                        // The condition type is matched by its string name against six fixed
                        // names. A type with any other name never increments the count, so a rule
                        // that contains it can never be accepted. Each break leaves only the
                        // switch, so every condition is still evaluated after one fails.
                        switch (rule.ConditionType.ToString())
                        {
                            case "Less":
                                // ComparedValue is parsed with double.Parse in the current culture
                                // on every evaluation. A non-numeric value throws FormatException
                                // and ends the whole call.
                                if (instance.Parameters[rule.CompareComponentPropertyIdentify] <
                                    double.Parse(rule.ComparedValue))
                                {
                                    checkCount++;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            case "Equal":
                                // Equal and NotEqual compare doubles exactly, so a parameter of
                                // 0.30000000000000004 does not equal a stored "0.3".
                                if (instance.Parameters[rule.CompareComponentPropertyIdentify] ==
                                    double.Parse(rule.ComparedValue))
                                {
                                    checkCount++;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            case "Greater":
                                if (instance.Parameters[rule.CompareComponentPropertyIdentify] >
                                    double.Parse(rule.ComparedValue))
                                {
                                    checkCount++;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            case "AboveOrEqual":
                                if (instance.Parameters[rule.CompareComponentPropertyIdentify] >=
                                    double.Parse(rule.ComparedValue))
                                {
                                    checkCount++;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            case "BelowOrEqual":
                                if (instance.Parameters[rule.CompareComponentPropertyIdentify] <=
                                    double.Parse(rule.ComparedValue))
                                {
                                    checkCount++;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            case "NotEqual":
                                if (instance.Parameters[rule.CompareComponentPropertyIdentify] !=
                                    double.Parse(rule.ComparedValue))
                                {
                                    checkCount++;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                        }
                    }

                    // Example: take the conditions Greater 200 and BelowOrEqual 500. A parameter
                    // of 300 gives 2 of 2 and the rule is added; a parameter of 600 satisfies only
                    // Greater, gives 1 of 2, and the rule is skipped.
                    if (checkCount == outputRule.OutputConditions.Count)
                        validRules.Add(outputRule);
                }
            }

            return validRules;
        }
    }
}
