/*
 * Wraps a Revit element location and forwards moving and rotating to it. Each call reports the
 * host's success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Location and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Location), typeof(ILocation), typeof(Location))]
    public class Location : APIObject, ILocation
    {
        public Location(DB.Location location)
            : base(location)
        {
        }

        protected Location()
            : base((DB.APIObject)null)
        {
        }

        public DB.Location RvtLocation => (DB.Location)RvtAPIObject;

        public bool Move(XYZ translation) => RvtLocation.Move(Utils.Convert(translation));

        /// <summary>
        /// An axis wrapper that does not map to a host Line is passed as null. The angle goes to
        /// the host unchanged.
        /// </summary>
        public bool Rotate(ILine axis, double angle) => RvtLocation.Rotate(Convert.getRevitObject(axis) as DB.Line, angle);
    }
}
