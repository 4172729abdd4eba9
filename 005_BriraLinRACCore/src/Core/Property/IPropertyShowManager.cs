/*
 * Declares show flags for properties by int id: a flag is read together with a component type, set
 * by id alone, and the modified flags can be listed.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.Property
{
    public interface IPropertyShowManager
    {
        bool GetPropertyShowValue( ComponentType type, int id );
        void ModifyPropertyShowValue( int id, bool show );
        IDictionary<int, bool> GetAllModifiedPropertyShow();
    }
}
