using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// Method settings of the method manager's components and the tree nodes shown for them.
    /// </summary>
    public static class ComponentExtension
    {
        /// <summary>
        /// A component class has a method setting; a group has none.
        /// </summary>
        public static bool HasMethodSetting(this MethodComponent component)
        {
            return component != null && component.Code != null;
        }

        public static ConstructMethod GetMethodSetting(this MethodComponent component)
        {
            if (component.MethodSetting == null)
                component.MethodSetting = CodeBasedEngineFacade.LoadMethodSetting(component);
            return component.MethodSetting;
        }

        /// <summary>
        /// Changes the component's method setting through the action and keeps it.
        /// </summary>
        public static void SetMethodSetting(this MethodComponent component, Action<ConstructMethod> change)
        {
            var setting = component.GetMethodSetting();
            change(setting);
            component.MethodSetting = setting;
        }

        /// <summary>
        /// Runs the action on every component under the roots, the roots' descendants included.
        /// </summary>
        public static void EachDescendant(this IEnumerable<MethodComponent> roots, Action<MethodComponent> action)
        {
            foreach (var component in roots)
            {
                action(component);
                component.Children.EachDescendant(action);
            }
        }

        /// <summary>
        /// Selects the node standing for the component (and only it) among the nodes and their descendants.
        /// </summary>
        public static void SetSelectedComponent(this IEnumerable<SelectableTreeNode> nodes, MethodComponent component)
        {
            foreach (var node in nodes)
            {
                node.IsSelected = node.Data == component;
                node.Children.SetSelectedComponent(component);
            }
        }

        /// <summary>
        /// One node for each component the filter takes, its children below it; the components a filter leaves out
        /// give their taken descendants in their place.
        /// </summary>
        public static IEnumerable<SelectableTreeNode> ToSelectableTreeNodes(this IEnumerable<MethodComponent> components, Func<MethodComponent, bool> filter)
        {
            foreach (var component in components)
            {
                if (!filter(component))
                {
                    foreach (var node in component.Children.ToSelectableTreeNodes(filter))
                        yield return node;
                    continue;
                }
                var item = new ComponentItemNode { ComponentType = component.Type, Data = component };
                item.Name = component.Name;
                foreach (var child in component.Children.ToSelectableTreeNodes(filter).ToList())
                    item.Children.Add(child);
                yield return item;
            }
        }
    }
}
