/*
 * A named mapping plan that owns one component mapping rule, which the constructor creates. Clear
 * sets both the name and the rule to null. Clone builds a fresh plan item and copies each mapping
 * item field by field into the new plan's rule.
 */
using System;
using System.Xml.Serialization;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.Core.DB.ModelMapping.MappingPlan
{
    public class MappingPlanItem
    {
        public MappingPlanItem()
        {
            ComponentMappingRule = new ComponentMappingRule();
        }

        public String PlanName { get; set; }

        public ComponentMappingRule ComponentMappingRule { get; private set; }

        /// <summary>
        /// 清空原有数据
        /// </summary>
        public void Clear()
        {
            this.PlanName = null;
            // After this the rule stays null, because only the constructor can set it. Clone must
            // therefore not be called on a cleared item, since it reads AllMappingItems from this
            // rule.
            this.ComponentMappingRule = null;
        }

        /// <summary>
        /// 克隆当前构件规则
        /// </summary>
        /// <returns>克隆的构件规则对象</returns>
        public MappingPlanItem Clone()
        {
            // The new plan's rule comes from its constructor, and PlanName is not copied, so the
            // clone's name starts as null.
            MappingPlanItem planItem = new MappingPlanItem();
            foreach (MappingItem aItem in this.ComponentMappingRule.AllMappingItems)
            {
                // A new MappingItem is built for each source item, and only these four fields are
                // carried over.
                MappingItem itemClone = new MappingItem();
                itemClone.SourceBuiltInCategoryName = aItem.SourceBuiltInCategoryName;
                itemClone.SourceFamilyName = aItem.SourceFamilyName;
                itemClone.SourceElementName = aItem.SourceElementName;
                itemClone.GclMatchItem = aItem.GclMatchItem;
                planItem.ComponentMappingRule.AllMappingItems.Add(itemClone);
            }
            return planItem;
        }
    }
}
