using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host CeilingAndFloor and forwards each member to it.
    /// </summary>
    public class CeilingAndFloor : HostObject
    {
        public CeilingAndFloor(DB.CeilingAndFloor ceilingAndFloor)
            : base(ceilingAndFloor)
        {
        }

        protected CeilingAndFloor()
            : base((DB.HostObject)null)
        {
        }

        public DB.CeilingAndFloor RvtCeilingAndFloor => (DB.CeilingAndFloor)RvtElement;
    }
}
