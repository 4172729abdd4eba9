/*
 * Wraps a host conduit type on top of MEPCurveType, adding only the fitting flag, which is read
 * from the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Electrical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ConduitType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Electrical.ConduitType), typeof(Core.DB.Electrical.IConduitType), typeof(ConduitType))]
    public class ConduitType : BriraLin.RvtWrapper.DB.MEPCurveType, Core.DB.Electrical.IConduitType
    {
        public ConduitType(Autodesk.Revit.DB.Electrical.ConduitType conduitType)
            : base(conduitType)
        {
        }

        protected ConduitType()
            : base((DB.MEPCurveType)null)
        {
        }

        /// <summary>
        /// This casts the element held by the base. A non-null element of another type makes the
        /// cast throw InvalidCastException, and null stays null.
        /// </summary>
        public Autodesk.Revit.DB.Electrical.ConduitType RvtConduitType => (Autodesk.Revit.DB.Electrical.ConduitType)RvtElement;

        public bool IsWithFitting => RvtConduitType.IsWithFitting;
    }
}
