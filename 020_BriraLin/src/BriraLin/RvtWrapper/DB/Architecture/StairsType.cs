/*
 * Adapts a host StairsType to IStairsType via the ElementType base, which holds the host object;
 * RvtStairsType recovers it by casting RvtElement. The public constructor only accepts a host
 * StairsType, so the cast succeeds for such instances; the protected one stores null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host StairsType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.StairsType), typeof(Core.DB.Architecture.IStairsType), typeof(StairsType))]
    public class StairsType : BriraLin.RvtWrapper.DB.ElementType, Core.DB.Architecture.IStairsType
    {
        public StairsType(Autodesk.Revit.DB.Architecture.StairsType stairsType)
            : base(stairsType)
        {
        }

        protected StairsType()
            : base((DB.ElementType)null)
        {
        }

        public Autodesk.Revit.DB.Architecture.StairsType RvtStairsType => (Autodesk.Revit.DB.Architecture.StairsType)RvtElement;
    }
}
