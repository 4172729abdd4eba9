/*
 * Wraps a Revit level. Its elevation can be read and set, and its plane reference is returned as a
 * wrapper, with every access going to the host element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Level and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Level), typeof(ILevel), typeof(Level))]
    public class Level : Element, ILevel
    {
        public Level(DB.Level level)
            : base(level)
        {
        }

        protected Level()
            : base((DB.Element)null)
        {
        }

        public DB.Level RvtLevel => (DB.Level)RvtElement;

        public double Elevation
        {
            get { return RvtLevel.Elevation; }
            // The value is passed as is, so it must be in the host's internal length units.
            set { RvtLevel.Elevation = value; }
        }

        public IReference PlaneReference => Utils.Wrap<IReference>(RvtLevel.PlaneReference);
    }
}
