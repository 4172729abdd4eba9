/*
 * Wraps a Revit geometry element, which is a collection of geometry objects. It gives its bounding
 * box and a transformed copy as wrappers, and enumerates its contents as wrapper geometry objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host GeometryElement and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.GeometryElement), typeof(IGeometryElement), typeof(GeometryElement))]
    public class GeometryElement : GeometryObject, IGeometryElement
    {
        public GeometryElement(DB.GeometryElement geometryElement)
            : base(geometryElement)
        {
        }

        protected GeometryElement()
            : base((DB.GeometryObject)null)
        {
        }

        public DB.GeometryElement RvtGeometryElement => (DB.GeometryElement)RvtAPIObject;

        public IBoundingBoxXYZ GetBoundingBox() => Utils.Wrap<IBoundingBoxXYZ>(RvtGeometryElement.GetBoundingBox());

        public IGeometryElement GetTransformed(ITransform transform) => Utils.Wrap<IGeometryElement>(RvtGeometryElement.GetTransformed(Convert.getRevitObject(transform) as DB.Transform));

        /// <summary>
        /// The host collection is viewed as plain objects, and each one is wrapped as it is
        /// reached. The wrapping is deferred, so each new enumeration wraps the host objects again.
        /// </summary>
        public IEnumerator<IGeometryObject> GetEnumerator() => RvtGeometryElement.Cast<object>().Select(x => Utils.Wrap<IGeometryObject>(x)).GetEnumerator();

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both give the same wrapped items.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
