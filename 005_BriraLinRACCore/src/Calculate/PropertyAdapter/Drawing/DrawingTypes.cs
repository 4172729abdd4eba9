using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using Wrapper = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing
{
    /// <summary>
    /// A direction in model space (internal units).
    /// </summary>
    public class Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public static Vector3D operator *(Vector3D v, double factor)
        {
            return new Vector3D(v.X * factor, v.Y * factor, v.Z * factor);
        }

        public static Vector3D operator /(Vector3D v, double divisor)
        {
            return new Vector3D(v.X / divisor, v.Y / divisor, v.Z / divisor);
        }

        public static Vector3D operator -(Vector3D v)
        {
            return new Vector3D(-v.X, -v.Y, -v.Z);
        }

        /// <summary>
        /// Whether the two directions are at right angles.
        /// </summary>
        public bool IsPerpendicularityVector(Vector3D other)
        {
            return Math.Abs(X * other.X + Y * other.Y + Z * other.Z) < 1e-9;
        }

        internal static Vector3D From(Wrapper.XYZ xyz)
        {
            return xyz == null ? null : new Vector3D(xyz.X, xyz.Y, xyz.Z);
        }
    }

    /// <summary>
    /// A point in model space (internal units).
    /// </summary>
    public class IPoint
    {
        public IPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public static IPoint operator +(IPoint p, Vector3D v)
        {
            return new IPoint(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }

        public static IPoint operator -(IPoint p, Vector3D v)
        {
            return new IPoint(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        }
    }

    /// <summary>
    /// The element a plane or face lies on.
    /// </summary>
    public class ElementId
    {
        public ElementId(Wrapper.IElement element)
        {
            Element = element;
        }

        public Wrapper.IElement Element { get; private set; }
    }

    public class DrawingReference
    {
        public DrawingReference(ElementId elementId)
        {
            ElementId = elementId;
        }

        public ElementId ElementId { get; private set; }
    }

    /// <summary>
    /// A plane through a point, facing a direction, on an element (none for a plane drawn freely).
    /// </summary>
    public class IPlane
    {
        public IPlane(IPoint origin, Vector3D normal, ElementId elementId)
        {
            Origin = origin;
            Normal = normal;
            Reference = new DrawingReference(elementId);
        }

        public IPoint Origin { get; private set; }
        public Vector3D Normal { get; private set; }
        public DrawingReference Reference { get; private set; }
    }

    /// <summary>
    /// The properties of an element a drawing calculation asks for.
    /// </summary>
    public enum EProperty
    {
        水平方向,
        水平放置模式,
        水平及垂直梁和板类型,
        BootOFF3,
        TOPOFF1,
    }

    /// <summary>
    /// An element of the model a drawing calculation meets.
    /// </summary>
    public class IElement
    {
        public IElement(ElementId id)
        {
            Id = id;
        }

        public ElementId Id { get; private set; }

        /// <summary>
        /// 水平及垂直梁和板类型: 1 for a beam or a slab (structural framing, floors), else 0; the other
        /// properties: 0.
        /// </summary>
        public int GetIntProperty(EProperty property)
        {
            var element = Id == null ? null : Id.Element;
            if (property != EProperty.水平及垂直梁和板类型 || element == null || element.Category == null)
            {
                return 0;
            }
            var category = (Wrapper.BuiltInCategory)element.Category.Id.IntegerValue;
            return category == Wrapper.BuiltInCategory.OST_StructuralFraming || category == Wrapper.BuiltInCategory.OST_Floors ? 1 : 0;
        }

        public bool IsInvalid()
        {
            return Id == null || Id.Element == null || !Id.Element.IsValidObject;
        }
    }

    /// <summary>
    /// Where a drawn line runs: from a point to another.
    /// </summary>
    public class DrawingLocation
    {
        public DrawingLocation(IPoint point, IPoint end)
        {
            Point = point;
            End = end;
        }

        public IPoint Point { get; private set; }
        public IPoint End { get; private set; }
    }

    /// <summary>
    /// A line drawn in the temporary view: where it runs, its direction and length, whether it shows.
    /// </summary>
    public class ICurve
    {
        public ICurve(DrawingLocation location)
        {
            Location = location;
            var x = location.End.X - location.Point.X;
            var y = location.End.Y - location.Point.Y;
            var z = location.End.Z - location.Point.Z;
            Length = Math.Sqrt(x * x + y * y + z * z);
            Normal = Length == 0.0 ? new Vector3D(0, 0, 0) : new Vector3D(x / Length, y / Length, z / Length);
        }

        public DrawingLocation Location { get; private set; }
        public Vector3D Normal { get; private set; }
        public double Length { get; private set; }
        public bool Visible { get; set; }
    }

    public class DrawingCreation
    {
        private readonly Wrapper.IDocument _document;

        public DrawingCreation(Wrapper.IDocument document)
        {
            _document = document;
        }

        public IPlane NewPlane(IPoint origin, Vector3D normal)
        {
            return new IPlane(origin, normal, new ElementId(null));
        }

        public DrawingLocation NewLocation(IPoint start, IPoint end)
        {
            return new DrawingLocation(start, end);
        }

        public ICurve NewLine(DrawingLocation location)
        {
            return new ICurve(location);
        }
    }

    public class DrawingDocument
    {
        public DrawingDocument(Wrapper.IDocument document)
        {
            Document = document;
            Create = new DrawingCreation(document);
        }

        public Wrapper.IDocument Document { get; private set; }
        public DrawingCreation Create { get; private set; }
    }

    /// <summary>
    /// Directions a face of a component looks in (its facing).
    /// </summary>
    public static class Direction
    {
        public static Vector3D FaceForward
        {
            get { return new Vector3D(0, 1, 0); }
        }
    }

    /// <summary>
    /// The section box of the temporary view: the box of the model's elements.
    /// </summary>
    public class SectionBox
    {
        public SectionBox(IPoint min, IPoint max)
        {
            Min = min;
            Max = max;
        }

        public IPoint Min { get; private set; }
        public IPoint Max { get; private set; }
    }

    /// <summary>
    /// A face of an element and the direction it looks in.
    /// </summary>
    public class DrawingSurface
    {
        public DrawingSurface(Wrapper.IFace face, Vector3D normal)
        {
            Face = face;
            Normal = normal;
        }

        public Wrapper.IFace Face { get; private set; }
        public Vector3D Normal { get; private set; }
    }

    public class ReferenceWithContext
    {
        public ReferenceWithContext(double proximity)
        {
            Proximity = proximity;
        }

        public double Proximity { get; private set; }
    }

    /// <summary>
    /// A temporary 3D view of the model in which lines are drawn and cast against the elements: its
    /// section box is the box of the model's elements; a line meets the elements whose boxes it
    /// crosses; the nearest of them down a line is as far as the top of its box.
    /// </summary>
    public class TempView3D
    {
        private readonly List<ICurve> _curves = new List<ICurve>();

        public IList<ICurve> Curves
        {
            get { return _curves; }
        }

        public SectionBox SectionBox
        {
            get
            {
                var boxes = ModelElements().Select(e => e.get_BoundingBox(null)).Where(b => b != null).ToList();
                if (boxes.Count == 0)
                {
                    return new SectionBox(new IPoint(0, 0, 0), new IPoint(0, 0, 0));
                }
                return new SectionBox(new IPoint(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
                    new IPoint(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z)));
            }
        }

        public void InitVisibility(ICurve curve)
        {
            _curves.Add(curve);
        }

        public ICollection<IElement> Intersect(ICurve curve, Element.FilterElementType filter)
        {
            var start = curve.Location.Point;
            var end = curve.Location.End;
            return ModelElements().Where(e =>
            {
                var box = e.get_BoundingBox(null);
                return box != null && Math.Min(start.X, end.X) <= box.Max.X && Math.Max(start.X, end.X) >= box.Min.X
                       && Math.Min(start.Y, end.Y) <= box.Max.Y && Math.Max(start.Y, end.Y) >= box.Min.Y
                       && Math.Min(start.Z, end.Z) <= box.Max.Z && Math.Max(start.Z, end.Z) >= box.Min.Z;
            }).Select(e => new IElement(new ElementId(e))).ToList();
        }

        /// <summary>
        /// The distance down from a point to the top of the nearest of the elements below it; null
        /// where none is below it.
        /// </summary>
        public ReferenceWithContext GetReferenceIntersector(IPoint origin, Vector3D direction, double tolerance, List<IElement> elements)
        {
            var distances = elements.Where(e => !e.IsInvalid()).Select(e => e.Id.Element.get_BoundingBox(null))
                .Where(b => b != null && origin.X >= b.Min.X - tolerance && origin.X <= b.Max.X + tolerance
                            && origin.Y >= b.Min.Y - tolerance && origin.Y <= b.Max.Y + tolerance && b.Max.Z <= origin.Z + tolerance)
                .Select(b => origin.Z - b.Max.Z).ToList();
            return distances.Count == 0 ? null : new ReferenceWithContext(Math.Max(0.0, distances.Min()));
        }

        public void Delete(IList<ICurve> curves)
        {
            foreach (var curve in curves)
            {
                _curves.Remove(curve);
            }
        }

        public void Delete(IList<DrawingSurface> surfaces)
        {
        }

        /// <summary>
        /// The faces of the component's element that look in a direction.
        /// </summary>
        public IList<DrawingSurface> GetSurface(Element element, Vector3D direction)
        {
            var solids = element.Instance == null ? null : DrawingSolids.Of(element.Instance.Instance);
            if (solids == null)
            {
                return new List<DrawingSurface>();
            }
            return solids.SelectMany(s => s.Faces.Cast<Wrapper.IFace>())
                .Select(f => new DrawingSurface(f, Vector3D.From(f.ComputeNormal(f.GetBoundingBox().Min))))
                .Where(s => s.Normal != null && Math.Abs(s.Normal.X * direction.X + s.Normal.Y * direction.Y + s.Normal.Z * direction.Z - 1.0) < 1e-6)
                .ToList();
        }

        private static IEnumerable<Wrapper.IElement> ModelElements()
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            var instances = model == null || model.ModelComponentManager == null ? null : model.ModelComponentManager.GetAllComponentInstances();
            return instances == null ? Enumerable.Empty<Wrapper.IElement>() : instances.Where(i => i.Instance != null).Select(i => i.Instance);
        }
    }

    /// <summary>
    /// A part of a groove: its length and the line it runs along.
    /// </summary>
    public class GouCaoSegment
    {
        public GouCaoSegment(ICurve curve)
        {
            Curve = curve;
        }

        public ICurve Curve { get; private set; }

        public double Length
        {
            get { return Curve.Length; }
        }
    }

    /// <summary>
    /// The planes of the host faces of a component.
    /// </summary>
    public class BaseGeometry
    {
        private readonly IList<IPlane> _planes;

        public BaseGeometry(IList<IPlane> planes)
        {
            _planes = planes;
        }

        public IEnumerable<T> Gets<T>() where T : class
        {
            return _planes.OfType<T>();
        }
    }

    /// <summary>
    /// The geometry the drawing calculations take: the planar faces of the element a component is
    /// hosted by (or of its own element), and a groove's run (the bottom edges of the component's
    /// element, as deep as a height allows).
    /// </summary>
    public class GeometryProvider
    {
        public BaseGeometry GetBaseGeometry(Element element)
        {
            var instance = element.Instance == null ? null : element.Instance.Instance;
            var host = instance is Wrapper.IFamilyInstance ? ((Wrapper.IFamilyInstance)instance).Host : null;
            var source = host ?? instance;
            var planes = new List<IPlane>();
            if (source != null)
            {
                foreach (var solid in DrawingSolids.Of(source))
                {
                    foreach (Wrapper.IFace face in solid.Faces)
                    {
                        var min = face.GetBoundingBox().Min;
                        var point = face.Evaluate(min);
                        planes.Add(new IPlane(new IPoint(point.X, point.Y, point.Z), Vector3D.From(face.ComputeNormal(min)), new ElementId(source)));
                    }
                }
            }
            return new BaseGeometry(planes);
        }

        public IList<GouCaoSegment> GetGouCaoSolid(ModelInstance component, double height)
        {
            var element = component == null ? null : component.Instance;
            var box = element == null ? null : element.get_BoundingBox(null);
            if (box == null)
            {
                return new List<GouCaoSegment>();
            }
            var bottom = Math.Max(box.Min.Z, box.Max.Z - height);
            var start = new IPoint(box.Min.X, (box.Min.Y + box.Max.Y) / 2, bottom);
            var end = new IPoint(box.Max.X, (box.Min.Y + box.Max.Y) / 2, bottom);
            return new List<GouCaoSegment> { new GouCaoSegment(new ICurve(new DrawingLocation(start, end))) };
        }
    }

    internal static class DrawingSolids
    {
        /// <summary>
        /// The solids with volume of an element's geometry (instance geometry included).
        /// </summary>
        internal static IList<Wrapper.ISolid> Of(Wrapper.IElement element)
        {
            var solids = new List<Wrapper.ISolid>();
            if (element != null)
            {
                var creation = MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
                Collect(element.get_Geometry(creation.NewOptions()), solids);
            }
            return solids;
        }

        private static void Collect(Wrapper.IGeometryElement geometry, IList<Wrapper.ISolid> solids)
        {
            if (geometry == null)
            {
                return;
            }
            foreach (var geometryObject in geometry)
            {
                var solid = geometryObject as Wrapper.ISolid;
                if (solid != null && solid.Volume > 0.0)
                {
                    solids.Add(solid);
                }
                var instance = geometryObject as Wrapper.IGeometryInstance;
                if (instance != null)
                {
                    Collect(instance.GetInstanceGeometry(), solids);
                }
            }
        }
    }
}
