/*
 * Declares property groups keyed by PropertyGroupID, with lookups of a group or its name, adding
 * that reports success, and clearing.
 */
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.Property
{
    public interface IPropertyGroupManager
    {
        IDictionary<PropertyGroupID, PropertyGroup> Groups { get; }

        string GetGroupName( PropertyGroupID groupId );

        PropertyGroup GetGroup( PropertyGroupID groupId );

        bool AddGroup( PropertyGroup group, bool raiseEvent = true );

        void Clear();
    }
}
