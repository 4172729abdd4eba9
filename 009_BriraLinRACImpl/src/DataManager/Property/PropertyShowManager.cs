using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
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

        /// <summary>
        /// The group manager is fetched again on every call, replacing whatever the import set.
        /// </summary>
        public bool GetPropertyShowValue(ComponentType componentType, int categoryType)
        {
            _componentGroupManager = ModelSet.Instance.GetObject<IComponentGroupManager>();
            // Throws if the category index is not present in that group's collection.
            return _componentGroupManager.GetPropGroup(componentType).OriginalBaseArgsCollection[categoryType];
        }

        public void ModifyPropertyShowValue(int categoryType, bool isExpanded)
        {
        }

        public IDictionary<int, bool> GetAllModifiedPropertyShow()
        {
            // The lock target is a fresh array from each GetValues call, so it never blocks
            // another thread.
            lock ((IEnumerable<PropertyType>) Enum.GetValues(typeof (PropertyType)))
            {
                // Only categories whose show flag is true for Wall are kept, so every value in the
                // result is true; the flag is read twice per category.
                return
                    ((IEnumerable<PropertyType>) Enum.GetValues(typeof (PropertyType))).Where(
                        type => GetPropertyShowValue(ComponentType.Wall, (int) type)).ToDictionary(
                        type => (int) type, type => GetPropertyShowValue(ComponentType.Wall, (int) type));
            }
        }
    }
}
