using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.UI.FilterViewModels;

namespace BriraLin.RAC.Core.Core.FilterManager
{
    /// <summary>
    /// The calculate-all dialog's ticks handed to the project's filters: what it unticks (or partly
    /// ticks) is filtered out.
    /// </summary>
    public static class FilterManagerExtensions
    {
        /// <summary>
        /// The groups filtered out, by name; the others pass.
        /// </summary>
        public static void SetGroupFilter(this ICalculateFilterManager manager, IEnumerable<GroupViewModel> filteredOut)
        {
            if (manager == null || manager.ComponentFilter == null)
            {
                return;
            }
            manager.ComponentFilter.GroupNumberFilter.Clear();
            foreach (var group in filteredOut)
            {
                manager.ComponentFilter.GroupNumberFilter[group.Name] = false;
            }
        }

        /// <summary>
        /// The floors filtered out, by layer; the others pass.
        /// </summary>
        public static void SetFloorGroupFilter(this IStatisticsFilterManager manager, IEnumerable<FloorGroupViewModel> filteredOut)
        {
            if (manager == null || manager.ComponentFilter == null)
            {
                return;
            }
            manager.ComponentFilter.LayerFilter.Clear();
            foreach (var floor in filteredOut.Where(f => f.Layer != null))
            {
                manager.ComponentFilter.LayerFilter[floor.Layer] = false;
            }
        }

        /// <summary>
        /// The component classes filtered out (the tree nodes' data); the others pass.
        /// </summary>
        public static void SetModelInstanceTree(this IStatisticsFilterManager manager, IEnumerable<ComponentGroupViewModel> filteredOut)
        {
            if (manager == null || manager.ComponentFilter == null)
            {
                return;
            }
            manager.ComponentFilter.ComponentClassFilter.Clear();
            foreach (var componentClass in filteredOut.SelectMany(n => new[] { n }.Concat(n.GetNodeLeafChildren())).Select(n => n.Data).OfType<ComponentClass>())
            {
                manager.ComponentFilter.ComponentClassFilter[componentClass] = false;
            }
        }

        /// <summary>
        /// The component tree of the project's component groups and classes, each class ticked as the
        /// filter's component types are.
        /// </summary>
        public static ObservableCollection<ComponentGroupViewModel> GetComponentsComponentGroupViewModel(this ICalculateFilterManager manager)
        {
            var groupManager = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            var ticked = manager.ComponentsTrees.GetGclSelectComponets();
            var tree = new ObservableCollection<ComponentGroupViewModel>();
            foreach (var group in groupManager.ComponentClasses)
            {
                var componentGroup = groupManager.GetGroup(group.Key);
                var groupNode = new ComponentGroupViewModel { Name = componentGroup == null ? group.Key.ToString() : componentGroup.GroupName, Data = group.Key };
                foreach (var componentClass in group.Value)
                {
                    var classNode = new ComponentGroupViewModel { Name = componentClass.Name, Data = componentClass };
                    groupNode.Children.Add(classNode);
                    classNode.IsChecked = ticked.Contains(componentClass.TypeId);
                }
                tree.Add(groupNode);
            }
            return tree;
        }

        /// <summary>
        /// Writes the components the filter leaves (type, class, name, id) to a workload file (工作量) beside
        /// the temporary files; answers its path.
        /// </summary>
        public static string ExportWorkload(this IStatisticsFilterManager manager)
        {
            var calculationManager = MefContainer.Container.GetExportedValue<ICalculationManager>();
            var groupManager = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            var lines = new StringBuilder("构件类型,构件类别,构件名称,构件Id").AppendLine();
            foreach (var instance in calculationManager.GetFilteredComponents(manager))
            {
                var componentClass = groupManager.GetComponent(instance.ComponentType);
                lines.AppendLine(string.Join(",", (int)instance.ComponentType, componentClass == null ? string.Empty : componentClass.Name, instance.Name, instance.Id));
            }
            var path = Path.Combine(Path.GetTempPath(), string.Format("工作量_{0:yyyyMMddHHmmss}.csv", DateTime.Now));
            File.WriteAllText(path, lines.ToString(), Encoding.UTF8);
            return path;
        }
    }
}
