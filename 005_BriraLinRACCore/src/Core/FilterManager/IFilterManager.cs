/*
 * Holds a component filter, builds time filters by type, takes both back through UpdateFilter, and
 * returns the selected model instances grouped by component type.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;

namespace BriraLin.RAC.Core.Core.FilterManager
{
    public interface IFilterManager
    {
        ComponentFilter ComponentFilter { get; }
        ITimeFilter GetTimeFilter(TimeFilterType timeFilterType);
        void UpdateFilter(ComponentFilter componentFilter, ITimeFilter timeFilter);
        IDictionary<ComponentType, IList<ModelInstance>> GetSelectedComponents();
    }
}
