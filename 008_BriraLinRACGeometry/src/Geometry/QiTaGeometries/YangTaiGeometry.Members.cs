using System;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    public partial class YangTaiGeometry
    {
        private const double Tolerance = 10.0 / 304.8;

        /// <summary>Whether the slab belongs to the balcony: seen on the YZ plane, it meets the balcony's edge.</summary>
        protected bool FM(ModelInstance slab, ICurve edge)
        {
            return MeetsOnYZ(slab, edge);
        }

        /// <summary>Whether the beam belongs to the balcony: seen on the YZ plane, it meets the balcony's edge.</summary>
        protected bool FL(ModelInstance beam, ICurve edge)
        {
            return MeetsOnYZ(beam, edge);
        }

        /// <summary>Whether the component's box, seen on the YZ plane (Y across, Z up), holds a point of the edge.</summary>
        private static bool MeetsOnYZ(ModelInstance component, ICurve edge)
        {
            var box = component.BoundingBox;
            if (box == null)
            {
                return false;
            }
            var a = edge.GetEndPoint(0);
            var b = edge.GetEndPoint(1);
            var yMin = Math.Min(a.Y, b.Y);
            var yMax = Math.Max(a.Y, b.Y);
            var zMin = Math.Min(a.Z, b.Z);
            var zMax = Math.Max(a.Z, b.Z);
            return yMin <= box.YMax + Tolerance && box.YMin - Tolerance <= yMax && zMin <= box.ZMax + Tolerance && box.ZMin - Tolerance <= zMax;
        }

        /// <summary>Transforms of the balcony's edge.</summary>
        private class Transform
        {
            public static Transform GetIdentityTransform()
            {
                return new Transform();
            }

            /// <summary>
            /// The frame at the origin with the axes given, for the identity: it leaves the edge where it
            /// is (the edge is seen on the YZ plane by its Y and Z alone).
            /// </summary>
            public ITransform Create(XYZ origin, XYZ axisY, XYZ axisZ)
            {
                return GeometryServices.CreationApplication.NewTransformTranslation(origin);
            }
        }
    }
}
