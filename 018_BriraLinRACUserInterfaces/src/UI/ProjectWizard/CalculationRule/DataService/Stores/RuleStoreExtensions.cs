using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// What the rule data services ask of the group manager: its component classes and types; the
    /// model records of another product answer empty.
    /// </summary>
    public static class RuleStoreExtensions
    {
        /// <summary>A node per component class of the project, by class order.</summary>
        public static Task<IList<ComponentTypeSelectableTreeNode>> GetGroupTreeNodesAsync(this IComponentGroupManager manager)
        {
            IList<ComponentTypeSelectableTreeNode> nodes = manager.ComponentClassesByTypes.Values
                .OrderBy(c => c.OrderIndex)
                .Select(c => new ComponentTypeSelectableTreeNode { Type = c.TypeId, Name = c.Name, IsShow = c.Enable })
                .ToList();
            return Task.FromResult(nodes);
        }

        public static Task<IList<RevitModelRecord>> GetRevitModelsAsync(this IComponentGroupManager manager)
        {
            return Task.FromResult(RevitModelStore.Instance.GetRevitModels());
        }

        public static Task<IList<ComponentType>> GetComponentTypesAsync(this IComponentGroupManager manager)
        {
            IList<ComponentType> types = manager.ComponentClassesByTypes.Keys.ToList();
            return Task.FromResult(types);
        }
    }
}
