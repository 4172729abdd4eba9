/*
 * Presents a Revit solid through the ISolid interface, on top of the GeometryObject base that
 * holds the Revit object. Area and volume pass straight through, and the centroid comes back
 * through ToXYZ. Edge and face arrays go through Utils.Wrap, while Clone and IntersectWithCurve
 * return new wrappers around new Revit results.
 */
using System;

namespace BriraLin.RvtWrapper.DB
{
    [global::Mappings.WrapperMappingAttribute(typeof(Autodesk.Revit.DB.Solid), typeof(BriraLin.RvtWrapper.Core.DB.ISolid), typeof(Solid))]
    public class Solid : GeometryObject, BriraLin.RvtWrapper.Core.DB.ISolid, BriraLin.RvtWrapper.Core.DB.IGeometryObject, BriraLin.RvtWrapper.Core.DB.IAPIObject, System.IDisposable
    {
        public Solid(Autodesk.Revit.DB.Solid solid)
            : base(solid)
        {
        }

        protected Solid()
        {
        }

        /// <summary>
        /// Casts the geometry object stored by the base class, and throws InvalidCastException if
        /// that object is not a Revit Solid.
        /// </summary>
        public Autodesk.Revit.DB.Solid RvtSolid
        {
			get
			{
				return (Autodesk.Revit.DB.Solid)this.RvtGeometryObject;
			}
        }

		public BriraLin.RvtWrapper.Core.DB.IEdgeArray Edges
        {
			get
			{
				return Utils.Wrap<BriraLin.RvtWrapper.Core.DB.IEdgeArray>(this.RvtSolid.Edges);
			}
        }

        public BriraLin.RvtWrapper.Core.DB.IFaceArray Faces
        {
			get
			{
				return Utils.Wrap<BriraLin.RvtWrapper.Core.DB.IFaceArray>(this.RvtSolid.Faces);
			}
        }

        public double SurfaceArea
        {
			get
			{
				return this.RvtSolid.SurfaceArea;
			}
        }

        public double Volume
        {
			get
			{
				return this.RvtSolid.Volume;
			}
        }

        public BriraLin.RvtWrapper.Core.DB.XYZ ComputeCentroid()
        {
			return this.RvtSolid.ComputeCentroid().ToXYZ();
        }

        public BriraLin.RvtWrapper.Core.DB.IBoundingBoxXYZ GetBoundingBox()
        {
			return new BriraLin.RvtWrapper.DB.BoundingBoxXYZ(this.RvtSolid.GetBoundingBox());
        }

        public BriraLin.RvtWrapper.Core.DB.ISolidCurveIntersection IntersectWithCurve(BriraLin.RvtWrapper.Core.DB.ICurve curve, BriraLin.RvtWrapper.Core.DB.ISolidCurveIntersectionOptions options)
        {
            // Both arguments must be this layer's Curve and SolidCurveIntersectionOptions.
            return
					new SolidCurveIntersection(this.RvtSolid.IntersectWithCurve(
                            (curve as Curve).RvtCurve, (options as SolidCurveIntersectionOptions).RvtSolidCurveIntersectionOptions));
        }

        /// <summary>
        /// Applying Transform.Identity through SolidUtils.CreateTransformed yields a new Revit
        /// solid with the same geometry, so the clone does not share its Revit object with this
        /// wrapper.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.ISolid Clone()
        {
			return Utils.Wrap<BriraLin.RvtWrapper.Core.DB.ISolid>((Autodesk.Revit.DB.SolidUtils.CreateTransformed(this.RvtSolid, Autodesk.Revit.DB.Transform.Identity)));
        }
    }
}
