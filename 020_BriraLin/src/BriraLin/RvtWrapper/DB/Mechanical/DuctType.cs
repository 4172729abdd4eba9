/*
 * Wraps a host duct type as IDuctType. It adds only a typed view of the held element; all other
 * members come from the MEPCurveType wrapper base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Mechanical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DuctType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Mechanical.DuctType), typeof(Core.DB.Mechanical.IDuctType), typeof(DuctType))]
    public class DuctType : BriraLin.RvtWrapper.DB.MEPCurveType, Core.DB.Mechanical.IDuctType
    {
        public DuctType(Autodesk.Revit.DB.Mechanical.DuctType ductType)
            : base(ductType)
        {
        }

        protected DuctType()
            : base((DB.MEPCurveType)null)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the held element is not a host DuctType.
        /// </summary>
        public Autodesk.Revit.DB.Mechanical.DuctType RvtDuctType => (Autodesk.Revit.DB.Mechanical.DuctType)RvtElement;
    }
}
