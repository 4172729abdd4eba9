/*
 * Declares a table linking layer owner modes to component types, in which each type gives back a
 * single mode and each mode can list many types; it also reports the current mode and can be
 * cleared.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    public interface ILayerOwnerManager
    {
        LayerOwnerMode GetLayerOwnerMode( ComponentType type );
        void Add( LayerOwnerMode owner, ComponentType type );
        void Clear();
        LayerOwnerMode GetCurrentLayerOwnerMode();
        IList<ComponentType> GetComponentTypes( LayerOwnerMode owner );
        IList<LayerOwnerMode> GetAllModes();
    }
}
