/*
 * Wraps a host vertex pair, two integer indices that can be read and written; writes go to the
 * host object held by the APIObject base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host VertexPair and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.VertexPair), typeof(IVertexPair), typeof(VertexPair))]
    public class VertexPair : APIObject, IVertexPair
    {
        public VertexPair(DB.VertexPair vertexPair)
            : base(vertexPair)
        {
        }

        protected VertexPair()
            : base((DB.APIObject)null)
        {
        }

        public DB.VertexPair RvtVertexPair => (DB.VertexPair)RvtAPIObject;

        /// <summary>
        /// Builds a new host pair from the two indices and wraps it; the indices are not checked
        /// here.
        /// </summary>
        public VertexPair(int first, int second)
            : this(new DB.VertexPair(first, second))
        {
        }

        public int First
        {
            get { return RvtVertexPair.First; }
            set { RvtVertexPair.First = value; }
        }

        public int Second
        {
            get { return RvtVertexPair.Second; }
            set { RvtVertexPair.Second = value; }
        }
    }
}
