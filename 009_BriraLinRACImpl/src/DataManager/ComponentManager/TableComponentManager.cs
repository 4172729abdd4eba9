/*
 * Table component manager built on BaseComponentManager. It creates table definitions bound to a
 * layer guid and a component type, and wraps a definition in a new table instance; layer-modified
 * events cause no action.
 */
using System;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    public class TableComponentManager : BaseComponentManager<TableDefine, TableInstance>, ITableComponentManager, IComponentManager<TableDefine, TableInstance>
    {
        /// <summary>
        /// The new definition is bound to the given layer and is returned without being
        /// registered here.
        /// </summary>
        public TableDefine CreateComponentDefine(Guid guid, ComponentType style)
        {
            return new TableDefine { LayerId = guid, TypeId = style };
        }

        public TableInstance CreateComponentInstance(TableDefine def)
        {
            // Each call builds a new instance from def; nothing is cached or registered here.
            return new TableInstance(def);
        }

        /// <summary>
        /// The empty override leaves layer modifications with no effect on tables.
        /// </summary>
        protected override void LayerModified(object sender, LayerModifiedEventArgs e)
        {
        }
    }
}
