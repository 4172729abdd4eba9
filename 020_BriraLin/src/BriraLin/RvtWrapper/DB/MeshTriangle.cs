/*
 * Wraps one host mesh triangle and gives, for a corner, its vertex index into the mesh and its
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host MeshTriangle and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.MeshTriangle), typeof(IMeshTriangle), typeof(MeshTriangle))]
    public class MeshTriangle : APIObject, IMeshTriangle
    {
        public MeshTriangle(DB.MeshTriangle meshTriangle)
            : base(meshTriangle)
        {
        }

        protected MeshTriangle()
            : base((DB.APIObject)null)
        {
        }

        public DB.MeshTriangle RvtMeshTriangle => (DB.MeshTriangle)RvtAPIObject;

        /// <summary>
        /// Keeps the host's unsigned type, so callers who index an int-based list with it need a
        /// conversion.
        /// </summary>
        public UInt32 get_Index(int index) => RvtMeshTriangle.get_Index(index);

        /// <summary>
        /// Converts the host point with Utils.Convert rather than wrapping it with Utils.Wrap.
        /// </summary>
        public XYZ get_Vertex(int index) => Utils.Convert(RvtMeshTriangle.get_Vertex(index));
    }
}
