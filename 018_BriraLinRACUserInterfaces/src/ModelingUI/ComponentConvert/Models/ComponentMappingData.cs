using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using ComponentMappingItem = BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping.ComponentMappingRuleItem;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Models
{
    /// <summary>
    /// The component mapping of the plans by their captions: the rows (rule items) of the plans the plan manager
    /// keeps, each in its file, and the one applied to the current project.
    /// </summary>
    public class ComponentMappingData
    {
        private static IMappingPlanManager Plans
        {
            get { return MefContainer.Container.GetExportedValue<IMappingPlanManager>(); }
        }

        /// <summary>
        /// The rows of the plan, by their keys (empty when there is no such plan).
        /// </summary>
        public Dictionary<string, ComponentMappingItem> GetPlanData(string caption)
        {
            var dic = new PlanData { Caption = caption };
            var plan = Plans.GetPlanItemByName(caption);
            if (plan != null)
            {
                foreach (var item in plan.ComponentMappingRule.RuleItems)
                {
                    dic[item.RevitKey ?? string.Empty] = new ComponentMappingItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName };
                }
            }
            return dic;
        }

        /// <summary>
        /// The rows become the plan's (a new plan of that name when there is none).
        /// </summary>
        public void LocalSave(string caption, Dictionary<string, ComponentMappingItem> dic)
        {
            var plan = Plans.GetPlanItemByName(caption);
            if (plan == null)
            {
                plan = new MappingPlanItem { PlanName = caption };
                Plans.Add(plan);
            }
            plan.ComponentMappingRule.RuleItems.Clear();
            foreach (var item in dic.Values)
            {
                plan.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
            }
        }

        /// <summary>
        /// The plan kept in its file. A plan is kept by its name, in the user's plan folder: the file a session's
        /// plan list names is the one its plan had when the list was made (a copy or a renamed plan has its own).
        /// </summary>
        public void Save(string caption, string fileName)
        {
            var plan = Plans.GetPlanItemByName(caption);
            if (plan != null)
            {
                MefContainer.Container.GetExportedValue<MappingPlanService>().SaveToFile(plan, MappingPlanService.PlanFilePath(caption));
            }
        }

        /// <summary>
        /// The plan's rows become the current project's mapping rules.
        /// </summary>
        public void ApplyPlanToCurDoc(string caption)
        {
            var plan = Plans.GetPlanItemByName(caption);
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (plan == null || model == null)
            {
                return;
            }
            var rule = model.ModelMappingData.ComponentMappingRule;
            rule.RuleItems.Clear();
            foreach (var item in plan.ComponentMappingRule.RuleItems)
            {
                rule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
            }
        }
    }

    /// <summary>
    /// A plan's rows by their keys, with the plan's caption.
    /// </summary>
    public class PlanData : Dictionary<string, ComponentMappingItem>
    {
        public string Caption { get; set; }
    }
}
