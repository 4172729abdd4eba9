using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands
{
    /// <summary>
    /// An element as the model-improve commands compare it across the host and its links: its
    /// code (unique id) and category.
    /// </summary>
    public class Component
    {
        public Component(Element element)
        {
            this.Code = element.UniqueId;
            this.CategoryId = element.Category == null ? ElementId.InvalidElementId : element.Category.Id;
        }

        public string Code { get; set; }

        public ElementId CategoryId { get; private set; }

        /// <summary>
        /// Whether the other is a component of the same kind (category).
        /// </summary>
        public bool IsSameComponent(Component other)
        {
            return other != null && other.CategoryId == this.CategoryId;
        }

        /// <summary>
        /// The element of the code in the document; null when the document has none.
        /// </summary>
        public Element ToElement(Document document)
        {
            return document.GetElement(this.Code);
        }
    }

    /// <summary>
    /// What the model-improve commands ask of documents, elements and geometry.
    /// </summary>
    public static class ModelImproveExtensions
    {
        public static Component ToComponent(this Element element)
        {
            return new Component(element);
        }

        /// <summary>
        /// A code read in another document: an element's code is its own in every document.
        /// </summary>
        public static string Then(this string code, Component context)
        {
            return code;
        }

        /// <summary>
        /// The items that pass the test, when there are items; the (empty) list as it is else.
        /// </summary>
        public static IEnumerable<T> WhereIfNoEmpty<T>(this IList<T> list, Func<T, bool> predicate, Func<T, bool> otherwise)
        {
            return list.Count == 0 ? list : list.Where(predicate);
        }

        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static IEnumerable<T> AsEnumerable<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
        }

        public static Element FindElement(this Document document, ElementId id)
        {
            return document.GetElement(id);
        }

        /// <summary>
        /// A document the command can work on: a project document with a project model. True
        /// when it is not (the command then stops).
        /// </summary>
        public static bool CheckProject(this Document document)
        {
            if (document == null || document.IsFamilyDocument)
                return true;
            return MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel == null;
        }

        /// <summary>
        /// The model elements of the document (no types, no views or annotations).
        /// </summary>
        public static IEnumerable<Element> ModelElements(this Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType()
                .Where(e => e.Category != null && e.Category.CategoryType == CategoryType.Model);
        }

        public static Category GetCategory(this Element element)
        {
            return element.Category;
        }

        public static BuiltInCategory GetBuiltInCategory(this Category category)
        {
            return (BuiltInCategory)category.Id.IntegerValue;
        }

        public static Curve GetLocationCurve(this FamilyInstance instance)
        {
            var location = instance.Location as LocationCurve;
            return location == null ? null : location.Curve;
        }

        public static Transform GetTransform(this Element element)
        {
            var instance = element as FamilyInstance;
            return instance == null ? Transform.Identity : instance.GetTransform();
        }

        /// <summary>
        /// Puts a point-placed element at the origin of the transform.
        /// </summary>
        public static void LimitElementBy2Normal(this Element element, Transform transform)
        {
            var location = element.Location as LocationPoint;
            if (location != null && transform != null && !location.Point.IsAlmostEqualTo(transform.Origin))
                location.Point = transform.Origin;
        }

        public static Outline ToOutline(this BoundingBoxXYZ box)
        {
            return new Outline(box.Min, box.Max);
        }

        /// <summary>
        /// The box as a solid (a flat box gives none).
        /// </summary>
        public static Solid ToSolid(this BoundingBoxXYZ box)
        {
            var height = box.Max.Z - box.Min.Z;
            if (height <= 0)
                return null;
            var pts = new[] { box.Min, new XYZ(box.Max.X, box.Min.Y, box.Min.Z), new XYZ(box.Max.X, box.Max.Y, box.Min.Z), new XYZ(box.Min.X, box.Max.Y, box.Min.Z) };
            var loop = CurveLoop.Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(pts[i], pts[(i + 1) % 4])).ToList());
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, XYZ.BasisZ, height);
        }

        /// <summary>
        /// The first solid of the geometry, if it has one.
        /// </summary>
        public static bool ToSolid(this GeometryElement geometry, out Solid solid)
        {
            solid = geometry == null ? null : geometry.OfType<Solid>().FirstOrDefault(s => s.Volume > 0);
            return solid != null;
        }

        /// <summary>
        /// The line across the box from its lowest to its highest corner.
        /// </summary>
        public static Curve ToPolyLine(this BoundingBoxXYZ box)
        {
            return Line.CreateBound(box.Min, box.Max);
        }

        public static Curve ToPolyLine(this Solid solid)
        {
            return solid.GetBoundingBox().ToPolyLine();
        }

        /// <summary>
        /// The common part of the two solids; null when they have none.
        /// </summary>
        public static Solid IntersectDispose(this Solid solid, Solid other)
        {
            try
            {
                var result = BooleanOperationsUtils.ExecuteBooleanOperation(solid, other, BooleanOperationsType.Intersect);
                return result != null && result.Volume > 0 ? result : null;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Breaks the line element at the points: it keeps the first piece, and each further
        /// piece becomes a model curve of its own.
        /// </summary>
        public static void BreakCurve(this CurveElement curveElement, IList<XYZ> points)
        {
            var curve = curveElement.GeometryCurve;
            var parameters = points.Select(p => curve.Project(p))
                .Where(r => r != null).Select(r => r.Parameter)
                .Where(t => t > curve.GetEndParameter(0) + 1e-6 && t < curve.GetEndParameter(1) - 1e-6)
                .Distinct().OrderBy(t => t).ToList();
            if (parameters.Count == 0)
                return;
            var bounds = new List<double> { curve.GetEndParameter(0) };
            bounds.AddRange(parameters);
            bounds.Add(curve.GetEndParameter(1));
            var pieces = Enumerable.Range(0, bounds.Count - 1).Select(i => Line.CreateBound(curve.Evaluate(bounds[i], false), curve.Evaluate(bounds[i + 1], false))).ToList();
            curveElement.GeometryCurve = pieces[0];
            var document = curveElement.Document;
            var sketchPlane = curveElement.SketchPlane ?? SketchPlane.Create(document, new Plane(XYZ.BasisZ, pieces[0].GetEndPoint(0)));
            foreach (var piece in pieces.Skip(1))
                document.Create.NewModelCurve(piece, sketchPlane);
        }
    }
}
