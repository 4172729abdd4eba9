using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Area and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Area), typeof(IArea), typeof(Area))]
    public class Area : SpatialElement, IArea
    {
        public Area(DB.Area area)
            : base(area)
        {
        }

        protected Area()
            : base((DB.SpatialElement)null)
        {
        }

        public DB.Area RvtArea => (DB.Area)RvtElement;
    }
}
