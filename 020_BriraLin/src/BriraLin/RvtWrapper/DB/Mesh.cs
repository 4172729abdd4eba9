/*
 * Wraps a host triangle mesh and exposes its triangle count, its vertices and transformed copies.
 * Triangles and meshes are returned as wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Mesh and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Mesh), typeof(IMesh), typeof(Mesh))]
    public class Mesh : GeometryObject, IMesh
    {
        public Mesh(DB.Mesh mesh)
            : base(mesh)
        {
        }

        protected Mesh()
            : base((DB.GeometryObject)null)
        {
        }

        public DB.Mesh RvtMesh => (DB.Mesh)RvtAPIObject;

        public int NumTriangles => RvtMesh.NumTriangles;

        /// <summary>
        /// Builds a new list on each read by converting every host vertex with Utils.Convert, so
        /// each read costs time in proportion to the vertex count.
        /// </summary>
        public IList<XYZ> Vertices => RvtMesh.Vertices.Select(x => Utils.Convert(x)).ToList();

        public IMesh get_Transformed(ITransform transform) => Utils.Wrap<IMesh>(RvtMesh.get_Transformed(Convert.getRevitObject(transform) as DB.Transform));

        /// <summary>
        /// The index goes to the host unchanged, with no range check here.
        /// </summary>
        public IMeshTriangle get_Triangle(int index) => Utils.Wrap<IMeshTriangle>(RvtMesh.get_Triangle(index));
    }
}
