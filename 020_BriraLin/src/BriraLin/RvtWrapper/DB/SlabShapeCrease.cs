/*
 * Wraps a host slab shape crease and exposes its crease type and curve, both read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host SlabShapeCrease and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.SlabShapeCrease), typeof(ISlabShapeCrease), typeof(SlabShapeCrease))]
    public class SlabShapeCrease : APIObject, ISlabShapeCrease
    {
        public SlabShapeCrease(DB.SlabShapeCrease slabShapeCrease)
            : base(slabShapeCrease)
        {
        }

        protected SlabShapeCrease()
            : base((DB.APIObject)null)
        {
        }

        public DB.SlabShapeCrease RvtSlabShapeCrease => (DB.SlabShapeCrease)RvtAPIObject;

        /// <summary>
        /// Cast by integer value from the host enum, so the wrapper's SlabShapeCreaseType must
        /// number its members as the host does.
        /// </summary>
        public SlabShapeCreaseType CreaseType => (SlabShapeCreaseType)RvtSlabShapeCrease.CreaseType;

        /// <summary>
        /// The host curve is passed through Utils.Wrap on each read.
        /// </summary>
        public ICurve Curve => Utils.Wrap<ICurve>(RvtSlabShapeCrease.Curve);
    }
}
