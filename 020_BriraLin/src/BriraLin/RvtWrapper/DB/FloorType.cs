/*
 * Wraps a Revit floor type as host object attributes and exposes whether it is a foundation slab.
 * The flag is read from the host on each access, and the host type is reached by recasting the
 * base's stored element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FloorType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FloorType), typeof(IFloorType), typeof(FloorType))]
    public class FloorType : HostObjAttributes, IFloorType
    {
        public FloorType(DB.FloorType floorType)
            : base(floorType)
        {
        }

        protected FloorType()
            : base((DB.HostObjAttributes)null)
        {
        }

        public DB.FloorType RvtFloorType => (DB.FloorType)RvtElement;

        public bool IsFoundationSlab => RvtFloorType.IsFoundationSlab;
    }
}
