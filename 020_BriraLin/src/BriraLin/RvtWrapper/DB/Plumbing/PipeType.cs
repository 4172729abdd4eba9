/*
 * Wraps a host pipe type. It adds a typed view of the held element and exposes the element's pipe
 * schedule type as a wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host PipeType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Plumbing.PipeType), typeof(Core.DB.Plumbing.IPipeType), typeof(PipeType))]
    public class PipeType : BriraLin.RvtWrapper.DB.MEPCurveType, Core.DB.Plumbing.IPipeType
    {
        public PipeType(Autodesk.Revit.DB.Plumbing.PipeType pipeType)
            : base(pipeType)
        {
        }

        protected PipeType()
            : base((DB.MEPCurveType)null)
        {
        }

        public Autodesk.Revit.DB.Plumbing.PipeType RvtPipeType => (Autodesk.Revit.DB.Plumbing.PipeType)RvtElement;

        /// <summary>
        /// Internal alias that returns the same object as RvtPipeType.
        /// </summary>
        internal Autodesk.Revit.DB.Plumbing.PipeType NativePipeType => RvtPipeType;

        /// <summary>
        /// Reads the host's Class on each access and wraps it as IPipeScheduleType.
        /// </summary>
        public Core.DB.Plumbing.IPipeScheduleType Class => Utils.Wrap<Core.DB.Plumbing.IPipeScheduleType>(RvtPipeType.Class);
    }
}
