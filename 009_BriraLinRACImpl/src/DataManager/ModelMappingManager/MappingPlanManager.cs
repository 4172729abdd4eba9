/*
 * Keeps an in-memory list of mapping plans that callers add to, look up by name and remove from.
 * Names are not checked for uniqueness, so lookup and removal by name act on the first plan with
 * that name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;

namespace BriraLin.RAC.Impl.DataManager.ModelMappingManager
{
    [Export(typeof(IMappingPlanManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MappingPlanManager : IMappingPlanManager
    {
        private IList<MappingPlanItem> plans;

        public MappingPlanManager()
        {
            this.plans = new List<MappingPlanItem>();
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public IList<MappingPlanItem> GetAllPlans()
        {
            return this.plans;
        }

        public IList<string> GetAllPlanNames()
        {
            // Names come out in list order, duplicates included.
            return (from item in this.plans
                    select item.PlanName).ToList<string>();
        }

        public void Add(MappingPlanItem MappingPlan)
        {
            this.plans.Add(MappingPlan);
        }

        public void Remove(MappingPlanItem MappingPlan)
        {
            this.plans.Remove(MappingPlan);
        }

        public void Remove(string MappingPlanName)
        {
            MappingPlanItem mappingPlanItemByName = this.GetPlanItemByName(MappingPlanName);
            // When no plan has that name, the lookup gives null and List.Remove removes nothing
            // unless a null entry was added.
            this.Remove(mappingPlanItemByName);
        }

        public MappingPlanItem GetPlanItemByName(string planName)
        {
            // The name comparison is exact and case-sensitive.
            return (from item in this.plans
                    where item.PlanName == planName
                    select item).FirstOrDefault<MappingPlanItem>();
        }

        public void Clear()
        {
            this.plans.Clear();
        }
    }
}
