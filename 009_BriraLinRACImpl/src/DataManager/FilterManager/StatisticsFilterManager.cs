/*
 * Picks the model instances the statistics count and groups them by component type. UpdateFilter
 * and ConfirmOption replace the filter and option the manager holds. GetSelectedComponents then
 * reads every instance from the model, tests each against the current filter's layer and class
 * entries, and groups the ones that pass.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Core.DB.Filter.Option;

namespace BriraLin.RAC.Impl.DataManager.FilterManager
{
    /// <summary>
    /// Which of a project's model instances the statistics take: those of the layers, component
    /// classes and group numbers the filter leaves switched on (a filter without entries takes all).
    /// </summary>
    public class StatisticsFilterManager : FilterManager, IStatisticsFilterManager
    {
        private readonly IRevitModel _revitModel;

        public StatisticsFilterManager(IRevitModel revitModel)
        {
            _revitModel = revitModel;
            // A filter and an option exist from construction on, so selection works before any
            // update.
            ComponentFilter = new ComponentFilter();
            Option = new StatisticsFilterOption();
        }

        public StatisticsFilterOption Option { get; private set; }

        public void ConfirmOption(StatisticsFilterOption option)
        {
            Option = option;
        }

        /// <summary>
        /// The filter replaces the current one; a time filter given goes into it, under its type.
        /// </summary>
        public override void UpdateFilter(ComponentFilter componentFilter, ITimeFilter timeFilter)
        {
            ComponentFilter = componentFilter;
            if (timeFilter != null)
            {
                // A time filter overwrites any earlier one of the same FilterType in the new
                // filter.
                ComponentFilter.timeFilter[timeFilter.FilterType] = timeFilter;
            }
        }

        public override IDictionary<ComponentType, IList<ModelInstance>> GetSelectedComponents()
        {
            var instances = _revitModel.ModelComponentManager.GetAllComponentInstances().Where(IsSelected);
            // Types with no selected instance get no key; for example, two selected walls and one
            // beam give two keys, with lists of 2 and 1.
            return instances.GroupBy(i => i.ComponentType).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
        }

        private bool IsSelected(ModelInstance instance)
        {
            var filter = ComponentFilter;
            // Without a filter, or when the instance has no definition whose layer could be
            // checked, the instance is counted.
            if (filter == null || instance.ComponentDef == null)
            {
                return true;
            }
            var layerFilter = filter.LayerFilter;
            // A non-empty layer filter keeps the instance only if some entry switched on (Value
            // true) has an Id equal to the instance's LayerId; entries switched off never admit
            // it.
            if (layerFilter != null && layerFilter.Count > 0
                && !layerFilter.Any(l => l.Value && l.Key.Id == instance.ComponentDef.LayerId))
            {
                return false;
            }
            var classFilter = filter.ComponentClassFilter;
            // The same rule applies to component classes, matched by TypeId against the instance's
            // ComponentType, so an instance must pass both filters.
            if (classFilter != null && classFilter.Count > 0
                && !classFilter.Any(c => c.Value && c.Key.TypeId == instance.ComponentType))
            {
                return false;
            }
            return true;
        }
    }
}
