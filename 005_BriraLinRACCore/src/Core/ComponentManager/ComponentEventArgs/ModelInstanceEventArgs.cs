/*
 * Event data for a model instance that also carries its earlier state: the previous parent id,
 * child ids and property map.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs
{
    public class ModelInstanceEventArgs : ComponentInstanceEventArgs<ModelInstance>
    {
        public Guid OldParentId { get; set; }

        public IList<Guid> OldChildrenIds { get; private set; }

        public InstancePropertyMap OldPropertyMap { get; set; }
    }
}
