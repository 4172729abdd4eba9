/*
 * Adapts a host RoomTagType to IRoomTagType through the FamilySymbol wrapper base, from which all
 * inherited members come. This class only adds RvtRoomTagType, which casts the stored RvtElement
 * back to the host type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoomTagType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.RoomTagType), typeof(Core.DB.Architecture.IRoomTagType), typeof(RoomTagType))]
    public class RoomTagType : BriraLin.RvtWrapper.DB.FamilySymbol, Core.DB.Architecture.IRoomTagType
    {
        public RoomTagType(Autodesk.Revit.DB.Architecture.RoomTagType roomTagType)
            : base(roomTagType)
        {
        }

        protected RoomTagType()
            : base((DB.FamilySymbol)null)
        {
        }

        public Autodesk.Revit.DB.Architecture.RoomTagType RvtRoomTagType => (Autodesk.Revit.DB.Architecture.RoomTagType)RvtElement;
    }
}
