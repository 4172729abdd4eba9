/*
 * Adapts a host Railing to IRailing by passing it to the Element base, which keeps it as
 * RvtElement. RvtRailing casts it back to the host type for the members here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Railing and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.Railing), typeof(Core.DB.Architecture.IRailing), typeof(Railing))]
    public class Railing : BriraLin.RvtWrapper.DB.Element, Core.DB.Architecture.IRailing
    {
        public Railing(Autodesk.Revit.DB.Architecture.Railing railing)
            : base(railing)
        {
        }

        protected Railing()
            : base((DB.Element)null)
        {
        }

        public Autodesk.Revit.DB.Architecture.Railing RvtRailing => (Autodesk.Revit.DB.Architecture.Railing)RvtElement;

        /// <summary>
        /// The host's railing type is wrapped on each read, so callers receive IRailingType and
        /// never the host object.
        /// </summary>
        public Core.DB.Architecture.IRailingType RailingType => Utils.Wrap<Core.DB.Architecture.IRailingType>(RvtRailing.RailingType);
    }
}
