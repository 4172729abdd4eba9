/*
 * Declares a store of mapping plans addressed by name, which can list the plans or their names,
 * add a plan, find one by name, remove one by item or by name, and clear them all.
 */
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ModelMappingManager
{
    public interface IMappingPlanManager
    {
        IList<MappingPlanItem> GetAllPlans();
        IList<string> GetAllPlanNames();
        void Add( MappingPlanItem item );
        MappingPlanItem GetPlanItemByName( string name );
        void Remove( MappingPlanItem item );
        void Remove( string name );
        void Clear();
    }
}
