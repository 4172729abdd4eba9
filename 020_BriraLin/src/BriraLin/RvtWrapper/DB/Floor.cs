/*
 * Wraps a Revit floor and exposes its floor type and slab shape editor as wrapper interfaces.
 * Values are wrapped on read and unwrapped on write, and the host element is reached through
 * RvtElement from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Floor and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Floor), typeof(IFloor), typeof(Floor))]
    public class Floor : CeilingAndFloor, IFloor
    {
        public Floor(DB.Floor floor)
            : base(floor)
        {
        }

        protected Floor()
            : base((DB.CeilingAndFloor)null)
        {
        }

        public DB.Floor RvtFloor => (DB.Floor)RvtElement;

        public IFloorType FloorType
        {
            get { return Utils.Wrap<IFloorType>(RvtFloor.FloorType); }
            // A value that does not map to a host FloorType reaches the host setter as null.
            set { RvtFloor.FloorType = Convert.getRevitObject(value) as DB.FloorType; }
        }

        public ISlabShapeEditor SlabShapeEditor => Utils.Wrap<ISlabShapeEditor>(RvtFloor.SlabShapeEditor);
    }
}
