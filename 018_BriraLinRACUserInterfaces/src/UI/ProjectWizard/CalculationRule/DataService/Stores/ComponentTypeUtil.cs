using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// The component types the rule manager has quantity rules for, as the cross-storey tree lists them.
    /// </summary>
    public static class ComponentTypeUtil
    {
        public static IEnumerable<ComponentType> GetAllowedComponent()
        {
            return MefContainer.Container.GetExportedValue<IRuleManager>().QtyRule.Keys.ToList();
        }

        /// <summary>The tree's first level: the allowed types' names.</summary>
        public static IEnumerable<string> GetBigClasses()
        {
            return GetAllowedComponent().Select(t => t.GetDescription()).Distinct();
        }

        /// <summary>The tree's small classes: the allowed types' names.</summary>
        public static IEnumerable<string> GetSmallClasses()
        {
            return GetBigClasses();
        }

        /// <summary>Another product's small classes of a type (tree nodes): none here.</summary>
        public static IDictionary<ComponentType, object> SmallClass
        {
            get
            {
                var result = new Dictionary<ComponentType, object>();
                foreach (ComponentType type in System.Enum.GetValues(typeof(ComponentType)))
                    result[type] = new SelectableTreeNode[0];
                return result;
            }
        }

        public static IList<T> LoadTreeNodes<T>(IEnumerable<T> nodes)
        {
            return nodes.ToList();
        }

        public static T ConvertTo<T>(SelectableTreeNode node) where T : ComponentTreeNode, new()
        {
            var type = GetAllowedComponent().FirstOrDefault(t => t.GetDescription() == node.Name);
            return new T { NodeName = node.Name, TypeID = type };
        }

        public static ComponentType ConvertTo(int type)
        {
            return (ComponentType)type;
        }

        /// <summary>Calls the named method of the target where it has one.</summary>
        public static void Invoke(object target, string methodName, object[] args)
        {
            var method = target == null ? null : target.GetType().GetMethod(methodName);
            if (method != null)
                method.Invoke(target, args);
        }
    }
}
