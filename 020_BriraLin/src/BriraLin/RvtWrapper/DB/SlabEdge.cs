/*
 * Wraps a host slab edge, a hosted sweep, with its segment adding and edge type; the host object
 * is read from RvtElement of the HostedSweep base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host SlabEdge and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.SlabEdge), typeof(ISlabEdge), typeof(SlabEdge))]
    internal class SlabEdge : HostedSweep, ISlabEdge
    {
        public SlabEdge(DB.SlabEdge slabEdge)
            : base(slabEdge)
        {
        }

        protected SlabEdge()
            : base((DB.HostedSweep)null)
        {
        }

        public DB.SlabEdge RvtSlabEdge => (DB.SlabEdge)RvtElement;

        /// <summary>
        /// Overrides the base AddSegment so the reference goes to the slab edge's own host method;
        /// a reference that does not unwrap to a host Reference arrives as null.
        /// </summary>
        public override void AddSegment(IReference targetRef) => RvtSlabEdge.AddSegment(Convert.getRevitObject(targetRef) as DB.Reference);

        public ISlabEdgeType SlabEdgeType
        {
            get { return Utils.Wrap<ISlabEdgeType>(RvtSlabEdge.SlabEdgeType); }
            set { RvtSlabEdge.SlabEdgeType = Convert.getRevitObject(value) as DB.SlabEdgeType; }
        }
    }
}
