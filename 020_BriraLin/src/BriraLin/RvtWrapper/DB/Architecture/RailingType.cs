/*
 * Adapts a host RailingType to IRailingType through the ElementType base, which keeps the host
 * object as RvtElement. RvtRailingType casts it back; the class adds no other members of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RailingType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.RailingType), typeof(Core.DB.Architecture.IRailingType), typeof(RailingType))]
    public class RailingType : BriraLin.RvtWrapper.DB.ElementType, Core.DB.Architecture.IRailingType
    {
        public RailingType(Autodesk.Revit.DB.Architecture.RailingType railingType)
            : base(railingType)
        {
        }

        protected RailingType()
            : base((DB.ElementType)null)
        {
        }

        /// <summary>
        /// With the null from the protected constructor, this cast yields null rather than
        /// throwing.
        /// </summary>
        public Autodesk.Revit.DB.Architecture.RailingType RvtRailingType => (Autodesk.Revit.DB.Architecture.RailingType)RvtElement;
    }
}
