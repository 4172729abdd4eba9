/*
 * Keeps property groups in one dictionary keyed by group id. The MEF container creates a single
 * shared instance, so importers from that container see the same groups until Clear empties them.
 */
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.DataManager.Property
{
    [Export(typeof(IPropertyGroupManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class PropertyGroupManager : IPropertyGroupManager
    {
        public PropertyGroupManager()
        {
            Groups = new Dictionary<PropertyGroupID, PropertyGroup>();
        }

        public IDictionary<PropertyGroupID, PropertyGroup> Groups { get; private set; }

        public string GetGroupName(PropertyGroupID id)
        {
            if (!Groups.ContainsKey(id))
            {
                return string.Empty;
            }
            return Groups[id].GroupName;
        }

        public PropertyGroup GetGroup(PropertyGroupID id)
        {
            if (!Groups.ContainsKey(id))
            {
                return null;
            }
            return Groups[id];
        }

        public bool AddGroup(PropertyGroup propertyGroup, bool allowCover = true)
        {
            // Returns false for a null group, or when allowCover is false and the id is already
            // taken. Otherwise the group is stored under its own GroupId, replacing any earlier
            // group with that id. Example: adding group A with id 5, then group B with id 5,
            // leaves B.
            if (propertyGroup == null || (!allowCover && Groups.ContainsKey(propertyGroup.GroupId)))
            {
                return false;
            }
            Groups[propertyGroup.GroupId] = propertyGroup;
            return true;
        }

        public void Clear()
        {
            Groups.Clear();
        }
    }
}
