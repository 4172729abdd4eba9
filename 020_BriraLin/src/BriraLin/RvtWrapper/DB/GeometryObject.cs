/*
 * Base wrapper for Revit geometry objects. It exposes the graphics style id, the element-geometry
 * flag and visibility, and gives wrappers value equality based on the host object they hold.
 * RvtGeometryObject recasts the base's stored object, and the three properties after it return
 * that same object under other names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host GeometryObject and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.GeometryObject), typeof(IGeometryObject), typeof(GeometryObject))]
    public class GeometryObject : APIObject, IGeometryObject
    {
        public GeometryObject(DB.GeometryObject geometryObject)
            : base(geometryObject)
        {
        }

        protected GeometryObject()
            : base((DB.APIObject)null)
        {
        }

        public DB.GeometryObject RvtGeometryObject => (DB.GeometryObject)RvtAPIObject;

        public DB.GeometryObject RevitGeometryObject => RvtGeometryObject;

        public DB.GeometryObject RvtObject => RvtGeometryObject;

        public DB.GeometryObject RevitGeomObject => RvtGeometryObject;

        public IElementId GraphicsStyleId => Utils.Wrap<IElementId>(RvtGeometryObject.GraphicsStyleId);

        public bool IsElementGeometry => RvtGeometryObject.IsElementGeometry;

        /// <summary>
        /// The cast converts by underlying value, so wrapper and host visibility members must share
        /// their numbers.
        /// </summary>
        public Visibility Visibility => (Visibility)RvtGeometryObject.Visibility;

        /// <summary>
        /// The other wrapper is mapped to its host object, and the comparison uses the host
        /// object's own Equals.
        /// </summary>
        public bool IsEquals(IGeometryObject other) => RvtGeometryObject.Equals(Convert.getRevitObject(other));

        /// <summary>
        /// Wrappers of one host geometry object are equal, as the hash code says.
        /// </summary>
        public override bool Equals(object obj) => obj is GeometryObject other && Equals(RvtGeometryObject, other.RvtGeometryObject);

        /// <summary>
        /// Matches Equals: two wrappers of the same host object give that object's hash code, and a
        /// wrapper holding null gives 0, which also equals another wrapper holding null.
        /// </summary>
        public override int GetHashCode() => RvtGeometryObject == null ? 0 : RvtGeometryObject.GetHashCode();
    }
}
