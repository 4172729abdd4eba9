/*
 * Wraps a Revit geometry instance, which places symbol geometry under a transform. It exposes the
 * transform and symbol, and both the instance geometry and the symbol geometry. Each geometry kind
 * is offered with or without an extra transform, which is converted from its wrapper before the
 * host call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host GeometryInstance and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.GeometryInstance), typeof(IGeometryInstance), typeof(GeometryInstance))]
    public class GeometryInstance : GeometryObject, IGeometryInstance
    {
        public GeometryInstance(DB.GeometryInstance geometryInstance)
            : base(geometryInstance)
        {
        }

        protected GeometryInstance()
            : base((DB.GeometryObject)null)
        {
        }

        public DB.GeometryInstance RvtGeometryInstance => (DB.GeometryInstance)RvtAPIObject;

        public ITransform Transform => Utils.Wrap<ITransform>(RvtGeometryInstance.Transform);

        public IElement Symbol => Utils.Wrap<IElement>(RvtGeometryInstance.Symbol);

        /// <summary>
        /// Returns the host's instance geometry, wrapped as a geometry element.
        /// </summary>
        public IGeometryElement GetInstanceGeometry() => Utils.Wrap<IGeometryElement>(RvtGeometryInstance.GetInstanceGeometry());

        /// <summary>
        /// A transform wrapper that does not map to a host Transform is passed to the host as null.
        /// </summary>
        public IGeometryElement GetInstanceGeometry(ITransform transform) => Utils.Wrap<IGeometryElement>(RvtGeometryInstance.GetInstanceGeometry(Convert.getRevitObject(transform) as DB.Transform));

        public IGeometryElement GetSymbolGeometry() => Utils.Wrap<IGeometryElement>(RvtGeometryInstance.GetSymbolGeometry());

        public IGeometryElement GetSymbolGeometry(ITransform transform) => Utils.Wrap<IGeometryElement>(RvtGeometryInstance.GetSymbolGeometry(Convert.getRevitObject(transform) as DB.Transform));
    }
}
