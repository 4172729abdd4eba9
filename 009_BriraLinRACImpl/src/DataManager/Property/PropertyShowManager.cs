/*
 * Reads whether a property category is ticked for a component type, from the show items held by
 * the component group manager. GetAllModifiedPropertyShow builds its map from the wall's show
 * items and calls GetPropertyShowValue for each category, so that only the ticked ones are kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Impl.DataManager.Property
{
    public class PropertyShowManager : IPropertyShowManager
    {
        [Import]
        private IComponentGroupManager _componentGroupManager { get; set; }
        private readonly IDictionary<int, bool> pDictionary;

        public PropertyShowManager()
        {
        }

        public bool GetPropertyShowValue(ComponentType componentType, int categoryType)
        {
            // The group manager is fetched from the MEF container on every call and overwrites the
            // imported value, so the method does not depend on the [Import] having been satisfied.
            _componentGroupManager = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            // Throws if the category index is not present in that class's show items.
            return _componentGroupManager.GetComponent(componentType).ShowProperties[categoryType].IsCheck;
        }

        public void ModifyPropertyShowValue(int categoryType, bool isExpanded)
        {
        }

        public IDictionary<int, bool> GetAllModifiedPropertyShow()
        {
            // The categories are the show items of the wall class.
            var types = MefContainer.Container.GetExportedValue<IComponentGroupManager>().GetComponent(ComponentType.Wall).ShowProperties.Keys.ToList();
            lock (types)
            {
                // Each result entry maps to true, because only categories whose check reads true
                // pass the filter and the value repeats that same lookup. For example, ticked
                // categories 1 and 3 give {1: true, 3: true}.
                return
                    types.Where(
                        type => GetPropertyShowValue(ComponentType.Wall, (int) type)).ToDictionary(
                        type => (int) type, type => GetPropertyShowValue(ComponentType.Wall, (int) type));
            }
        }
    }
}
