/*
 * Gives the host's shared base of cable trays and conduits the wrapper type on top of MEPCurve,
 * adding the run id and the fitting query. The host object lives in the base class and is read
 * back through a typed cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Electrical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host CableTrayConduitBase and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Electrical.CableTrayConduitBase), typeof(Core.DB.Electrical.ICableTrayConduitBase), typeof(CableTrayConduitBase))]
    public class CableTrayConduitBase : BriraLin.RvtWrapper.DB.MEPCurve, Core.DB.Electrical.ICableTrayConduitBase
    {
        public CableTrayConduitBase(Autodesk.Revit.DB.Electrical.CableTrayConduitBase cableTrayConduitBase)
            : base(cableTrayConduitBase)
        {
        }

        protected CableTrayConduitBase()
            : base((DB.MEPCurve)null)
        {
        }

        /// <summary>
        /// A non-null host element of another type makes this cast throw InvalidCastException,
        /// while a null one gives null.
        /// </summary>
        public Autodesk.Revit.DB.Electrical.CableTrayConduitBase RvtCableTrayConduitBase => (Autodesk.Revit.DB.Electrical.CableTrayConduitBase)RvtElement;

        public IElementId RunId => Utils.Wrap<IElementId>(RvtCableTrayConduitBase.RunId);

        public bool IsWithFitting() => RvtCableTrayConduitBase.IsWithFitting();
    }
}
