/*
 * Settable record of a construct item: an item name, a default match value, a ComponentType and a
 * ConstructTypeID, both types coming from Component.Types.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping
{
    public class ConstructItem
    {
        public String DefaultMatchValue { get; set; }

        public String ItemName { get; set; }

        public ComponentType ComponentId { get; set; }

        public ConstructTypeID ConstructTypeId { get; set; }
    }
}
