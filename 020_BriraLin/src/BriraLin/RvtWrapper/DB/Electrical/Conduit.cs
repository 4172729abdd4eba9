/*
 * Gives a host conduit the wrapper type. All of its behaviour comes from CableTrayConduitBase, and
 * RvtConduit reads the held element back as a conduit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Electrical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Conduit and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Electrical.Conduit), typeof(Core.DB.Electrical.IConduit), typeof(Conduit))]
    public class Conduit : CableTrayConduitBase, Core.DB.Electrical.IConduit
    {
        public Conduit(Autodesk.Revit.DB.Electrical.Conduit conduit)
            : base(conduit)
        {
        }

        /// <summary>
        /// The null is cast to the base's host type so that the base constructor overload is chosen
        /// unambiguously.
        /// </summary>
        protected Conduit()
            : base((Autodesk.Revit.DB.Electrical.CableTrayConduitBase)null)
        {
        }

        public Autodesk.Revit.DB.Electrical.Conduit RvtConduit => (Autodesk.Revit.DB.Electrical.Conduit)RvtElement;
    }
}
