using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    public abstract partial class BaseGeometry
    {
        /// <summary>The model the component is in, asked for its components by kind.</summary>
        protected GeometryModel Model
        {
            get { return new GeometryModel(CurrentModelInstance); }
        }

        /// <summary>The component's shape: the edges of its solid's outline at its bottom.</summary>
        protected GeometryShape Shape
        {
            get { return new GeometryShape(OriginalSolid); }
        }

        /// <summary>
        /// The section of an edge component along its length (the longer side of its plan box, through
        /// the box's centre): its width across and its height, and the curves of the section: [0] the
        /// axis at the bottom, [1] the top line, [2] the bottom line (each from the low end of the axis
        /// to the high end, at the heights the top and bottom faces reach there).
        /// </summary>
        protected EdgeComponentParameters EdgeComponenthHeightAndWidthParameters(IList<IFace> topFaces, IList<IFace> bottomFaces)
        {
            var solid = OriginalSolid;
            var box = solid.GetBoundingBox();
            var alongX = box.Max.X - box.Min.X >= box.Max.Y - box.Min.Y;
            Func<XYZ, double> u = p => alongX ? p.X : p.Y;
            var points = solid.Faces.Cast<IFace>().SelectMany(f => f.EdgeLoops.Cast<IEdgeArray>().SelectMany(l => l.Cast<IEdge>()))
                .SelectMany(e => new[] { e.AsCurve().GetEndPoint(0), e.AsCurve().GetEndPoint(1) }).ToList();
            var low = points.Min(u);
            var high = points.Max(u);
            var tolerance = (high - low) * 1e-6 + 1e-9;
            Func<double, IEnumerable<XYZ>> at = v => points.Where(p => Math.Abs(u(p) - v) <= tolerance);
            var centre = alongX ? (box.Min.Y + box.Max.Y) / 2.0 : (box.Min.X + box.Max.X) / 2.0;
            Func<double, double, XYZ> point = (v, z) => alongX ? new XYZ(v, centre, z) : new XYZ(centre, v, z);
            var app = GeometryServices.CreationApplication;
            var curves = new List<object>
            {
                app.NewLineBound(point(low, box.Min.Z), point(high, box.Min.Z)),
                app.NewLineBound(point(low, at(low).Max(p => p.Z)), point(high, at(high).Max(p => p.Z))),
                app.NewLineBound(point(low, at(low).Min(p => p.Z)), point(high, at(high).Min(p => p.Z))),
            };
            var width = alongX ? box.Max.Y - box.Min.Y : box.Max.X - box.Min.X;
            return new EdgeComponentParameters(width, box.Max.Z - box.Min.Z, curves);
        }

        /// <summary>
        /// A face solid thickened: args are the solid whose largest face is taken, the thickness, an
        /// offset before it and whether it goes the other way; the face is moved by the offset and
        /// extruded by the thickness along its normal, on the side the direction points to.
        /// </summary>
        protected ISolid GetResultSolid(XYZ direction, object[] args)
        {
            var solid = args[0] as ISolid;
            var thickness = Convert.ToDouble(args[1]);
            var offset = Convert.ToDouble(args[2]);
            var reverse = Convert.ToBoolean(args[3]);
            var face = solid == null ? null : solid.Faces.OfType<IPlanarFace>().OrderByDescending(f => f.Area).FirstOrDefault();
            if (face == null || thickness <= 0.0)
            {
                return null;
            }
            var normal = face.Normal.DotProduct(direction) < 0.0 ? face.Normal.Negate() : face.Normal;
            if (reverse)
            {
                normal = normal.Negate();
            }
            var move = GeometryServices.CreationApplication.NewTransformTranslation(normal.Multiply(offset));
            var loops = FaceUtils.FaceToCurveLoopList(face).Select(l => GeometryServices.CreationApplication.NewCurveLoop(l.Cast<ICurve>().Select(c => c.CreateTransformed(move)).ToList())).ToList();
            return GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(loops, normal, thickness);
        }
    }

    /// <summary>The components of the model of a component, asked by the name of their kind.</summary>
    public class GeometryModel
    {
        private readonly ModelInstance _instance;

        public GeometryModel(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The components of the kind named (板, 梁 ...): scope 1 is the component's storey, any other the
        /// whole model; none for a name of no kind.
        /// </summary>
        public IEnumerable<ModelInstance> Query(string kind, int scope)
        {
            ComponentType type;
            if (!Enum.TryParse(kind, out type))
            {
                return Enumerable.Empty<ModelInstance>();
            }
            return CurrentModel.Instances.Where(c => c.ComponentType == type && c.Id != _instance.Id && (scope != 1 || c.LevelID == _instance.LevelID));
        }
    }

    /// <summary>A solid's outline at its bottom: the lines of its lowest face's outer loop.</summary>
    public class GeometryShape
    {
        public GeometryShape(ISolid solid)
        {
            var bottom = solid == null ? null : solid.Faces.OfType<IPlanarFace>().Where(f => f.Normal.Z < -0.999).OrderBy(f => f.Origin.Z).FirstOrDefault();
            EdgeLines = bottom == null ? new List<ICurve>() : FaceUtils.FaceToCurveLoopList(bottom).OrderByDescending(l => l.Cast<ICurve>().Sum(c => c.Length)).First().Cast<ICurve>().ToList();
        }

        public IList<ICurve> EdgeLines { get; private set; }
    }

    /// <summary>The width and height of an edge component's section and the curves of the section.</summary>
    public class EdgeComponentParameters
    {
        public EdgeComponentParameters(double width, double height, IList<object> curves)
        {
            Width = width;
            Height = height;
            Curves = curves;
        }

        public double Width { get; private set; }
        public double Height { get; private set; }
        public IList<object> Curves { get; private set; }
    }

    /// <summary>The names of the parameters holding a component's dimensions.</summary>
    public static class ElementDimensionParameterNameService
    {
        /// <summary>The parameter of the base component's thickness.</summary>
        public static string GetBaseComponentDimensionaParameterName()
        {
            return "厚度";
        }
    }

    public static class ParameterService
    {
        /// <summary>The element's parameter by name as a number (the model's units); 0 without it.</summary>
        public static double GetParameterDataByName(IElement element, string name)
        {
            var parameter = element == null ? null : element.LookupParameter(name);
            return parameter == null || !parameter.HasValue ? 0.0 : parameter.AsDouble();
        }
    }

    public static class ElementHeights
    {
        /// <summary>The vertical extent of the element's box (feet; 0 without a box).</summary>
        public static double GetHeight(this IElement element)
        {
            var box = element == null ? null : element.get_BoundingBox(null);
            return box == null ? 0.0 : box.Max.Z - box.Min.Z;
        }
    }
}
