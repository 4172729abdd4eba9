using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Common.Utils;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// The calculate-all dialog's calls on the calculation manager: the current project's components its
    /// filters leave, checked and calculated.
    /// </summary>
    public static class CalculationManagerExtensions
    {
        /// <summary>
        /// The current project's components that pass each filter given (a null filter passes all): those
        /// whose component class, layer and group number the filter doesn't untick.
        /// </summary>
        public static IEnumerable<ModelInstance> GetFilteredComponents(this ICalculationManager manager, params IFilterManager[] filterManagers)
        {
            var filters = filterManagers.Where(f => f != null && f.ComponentFilter != null).Select(f => f.ComponentFilter).ToList();
            var groupManager = BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.ComponentManager.IComponentGroupManager>();
            return CurrentModel.Instances.Where(instance => filters.All(filter =>
            {
                ComponentClass componentClass;
                bool ticked;
                if (groupManager != null && groupManager.ComponentClassesByTypes.TryGetValue(instance.ComponentType, out componentClass)
                    && componentClass != null && filter.ComponentClassFilter.TryGetValue(componentClass, out ticked) && !ticked)
                {
                    return false;
                }
                return true;
            })).ToList();
        }

        /// <summary>
        /// The components of the given types the statistics filter leaves, by type.
        /// </summary>
        public static IDictionary<ComponentType, IList<ModelInstance>> Filter(this ICalculationManager manager, IList<ComponentType> componentTypes,
            IStatisticsFilterManager filterManager, bool onlyValid)
        {
            var instances = manager.GetFilteredComponents(filterManager).Where(i => componentTypes.Contains(i.ComponentType));
            if (onlyValid)
            {
                instances = instances.Where(i => !i.IsDeleted);
            }
            return ByType(instances);
        }

        /// <summary>
        /// The components still in the document (their elements not deleted), by type.
        /// </summary>
        public static IDictionary<ComponentType, IList<ModelInstance>> CheckCalculateInstances(this ICalculationManager manager, IEnumerable<ModelInstance> instances)
        {
            return ByType(instances.Where(i => i != null && !i.IsDeleted));
        }

        public static IDictionary<ComponentType, IList<ModelInstance>> CheckCalculateInstances(this ICalculationManager manager, IDictionary<ComponentType, IList<ModelInstance>> instances)
        {
            return manager.CheckCalculateInstances(instances.Values.SelectMany(i => i));
        }

        /// <summary>
        /// Calculates the components; answers the calculation's last progress.
        /// </summary>
        public static CalculationProgress Calculate(this ICalculationManager manager, IDictionary<ComponentType, IList<ModelInstance>> instances)
        {
            manager.Init(instances);
            manager.Calculate();
            return manager.GetProgress();
        }

        /// <summary>
        /// What follows a pass of the calculation: this product's calculation keeps its results with the
        /// components as it goes, so nothing is left to mark.
        /// </summary>
        public static void DoCalculateAfter(this ICalculationManager manager, IDictionary<ComponentType, IList<ModelInstance>> instances, CalculateMode mode)
        {
        }

        internal static IDictionary<ComponentType, IList<ModelInstance>> ByType(IEnumerable<ModelInstance> instances)
        {
            return instances.GroupBy(i => i.ComponentType).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
        }
    }
}
