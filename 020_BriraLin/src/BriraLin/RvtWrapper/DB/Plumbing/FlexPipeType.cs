/*
 * Wraps a host flexible pipe type as IFlexPipeType. It adds only a typed view over the element
 * held by the MEPCurveType wrapper; every other member is inherited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FlexPipeType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Plumbing.FlexPipeType), typeof(Core.DB.Plumbing.IFlexPipeType), typeof(FlexPipeType))]
    public class FlexPipeType : BriraLin.RvtWrapper.DB.MEPCurveType, Core.DB.Plumbing.IFlexPipeType
    {
        public FlexPipeType(Autodesk.Revit.DB.Plumbing.FlexPipeType flexPipeType)
            : base(flexPipeType)
        {
        }

        protected FlexPipeType()
            : base((DB.MEPCurveType)null)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the held element is not a host FlexPipeType.
        /// </summary>
        public Autodesk.Revit.DB.Plumbing.FlexPipeType RvtFlexPipeType => (Autodesk.Revit.DB.Plumbing.FlexPipeType)RvtElement;
    }
}
