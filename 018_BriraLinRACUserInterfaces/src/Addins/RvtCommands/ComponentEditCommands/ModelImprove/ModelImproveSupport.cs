using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using ComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
    /// <summary>
    /// What kind of element a component type stands for, as the model-improving commands group
    /// them.
    /// </summary>
    public enum RacComponentCategory
    {
        Other,
        Column,
        InstanceStructuralBeam,
        Wall,
        Floor,
    }

    /// <summary>
    /// The project's component types.
    /// </summary>
    public static class ComponentTypes
    {
        /// <summary>
        /// Every component type (each once, not its other spellings), Null left out.
        /// </summary>
        public static IList<ComponentType> Enums
        {
            get
            {
                return Enum.GetValues(typeof(ComponentType)).Cast<ComponentType>()
                    .Where(t => t != ComponentType.Null).Distinct().ToList();
            }
        }

        /// <summary>
        /// The kind of element the component type stands for.
        /// </summary>
        public static RacComponentCategory Category(this ComponentType type)
        {
            switch (type)
            {
                case ComponentType.Zhu:
                case ComponentType.GouZaoZhu:
                case ComponentType.JalleRa:
                case ComponentType.NiuTuiZhu:
                    return RacComponentCategory.Column;
                case ComponentType.Liang:
                case ComponentType.AnLiang:
                case ComponentType.QuanLiang:
                case ComponentType.GuoLiang:
                case ComponentType.YuZhiGuoLiang:
                case ComponentType.TiaoJiJiChuLiang:
                    return RacComponentCategory.InstanceStructuralBeam;
                case ComponentType.Qiang:
                    return RacComponentCategory.Wall;
                case ComponentType.Ban:
                case ComponentType.YuZhiBan:
                    return RacComponentCategory.Floor;
                default:
                    return RacComponentCategory.Other;
            }
        }

        /// <summary>
        /// The class of the host elements of the component type (family instances for columns and
        /// beams, walls, floors; any element for the others).
        /// </summary>
        public static Type Key(this ComponentType type)
        {
            switch (type.Category())
            {
                case RacComponentCategory.Column:
                case RacComponentCategory.InstanceStructuralBeam:
                    return typeof(FamilyInstance);
                case RacComponentCategory.Wall:
                    return typeof(Wall);
                case RacComponentCategory.Floor:
                    return typeof(Floor);
                default:
                    return typeof(Element);
            }
        }
    }

    /// <summary>
    /// The host's details of a parameter's value kept in step with the structure.
    /// </summary>
    public class ParameterSyncEntity
    {
        /// <summary>
        /// Whether the element must stay as the structure has it (a structural member).
        /// </summary>
        public bool MustSync { get; set; }
    }

    /// <summary>
    /// Notes of the model improvement.
    /// </summary>
    public static class LogWriter
    {
        public static void ShowBalloonTip(string title, string text)
        {
            BriraLin.Log.LogUtil.Info(title + " " + text);
            TaskDialog.Show(title, text);
        }
    }

    /// <summary>
    /// Runs an action on the thread of the add-in's windows (directly when there are none).
    /// </summary>
    public static class UIThreadInvoke
    {
        public static void Invoke<T1, T2>(Action<T1, T2> action, T1 first, T2 second)
        {
            var application = System.Windows.Application.Current;
            if (application == null || application.Dispatcher.CheckAccess())
            {
                action(first, second);
            }
            else
            {
                application.Dispatcher.Invoke(action, first, second);
            }
        }
    }

    /// <summary>
    /// Element, geometry and document helpers of the model-improving commands.
    /// </summary>
    public static class ModelImproveExtensions
    {
        public static BaseCommands.Component ToComponent(this Element element)
        {
            return new BaseCommands.Component(element);
        }

        public static IEnumerable<T> AsEnumerable<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).ToElements().OfType<T>();
        }

        public static bool IsNull(this object value)
        {
            return value == null;
        }

        /// <summary>
        /// The items that pass the test; the fallback (none when it is null) when none does.
        /// </summary>
        public static IEnumerable<T> WhereIfNoEmpty<T>(this IEnumerable<T> items, Func<T, bool> test, IEnumerable<T> fallback)
        {
            var passed = items.Where(test).ToList();
            return passed.Count > 0 ? passed : (fallback ?? Enumerable.Empty<T>());
        }

        /// <summary>
        /// The code as the first component's document reads it (codes do not depend on the
        /// document).
        /// </summary>
        public static string Then(this string code, BaseCommands.Component first)
        {
            return code;
        }

        public static Outline ToOutline(this BoundingBoxXYZ box)
        {
            return new Outline(box.Min, box.Max);
        }

        public static Element FindElement(this Document document, ElementId id)
        {
            return document.GetElement(id);
        }

        /// <summary>
        /// Splits the curve element at the points on it: it keeps the first piece and a new element
        /// of the same kind takes each further piece.
        /// </summary>
        public static void BreakCurve(this CurveElement element, IEnumerable<XYZ> points)
        {
            Curve curve = element.GeometryCurve;
            var parameters = points.Select(p => curve.Project(p).Parameter)
                .Where(p => p > curve.GetEndParameter(0) + 1e-9 && p < curve.GetEndParameter(1) - 1e-9)
                .Distinct().OrderBy(p => p).ToList();
            if (parameters.Count == 0)
            {
                return;
            }
            var bounds = new List<double> { curve.GetEndParameter(0) };
            bounds.AddRange(parameters);
            bounds.Add(curve.GetEndParameter(1));
            Document document = element.Document;
            for (int i = 1; i < bounds.Count - 1; i++)
            {
                Curve piece = curve.Clone();
                piece.MakeBound(bounds[i], bounds[i + 1]);
                if (element is DetailCurve)
                {
                    document.Create.NewDetailCurve(document.GetElement(element.OwnerViewId) as View, piece);
                }
                else
                {
                    document.Create.NewModelCurve(piece, element.SketchPlane ?? SketchPlane.Create(document, new Plane(XYZ.BasisZ, piece.GetEndPoint(0))));
                }
            }
            Curve first = curve.Clone();
            first.MakeBound(bounds[0], bounds[1]);
            element.GeometryCurve = first;
        }

        /// <summary>
        /// The box as a solid (its bottom extruded to its top); null for a flat box.
        /// </summary>
        public static Solid ToSolid(this BoundingBoxXYZ box)
        {
            double height = box.Max.Z - box.Min.Z;
            if (height <= 0)
            {
                return null;
            }
            var loop = CurveLoop.Create(new List<Curve>
            {
                Line.CreateBound(new XYZ(box.Min.X, box.Min.Y, box.Min.Z), new XYZ(box.Max.X, box.Min.Y, box.Min.Z)),
                Line.CreateBound(new XYZ(box.Max.X, box.Min.Y, box.Min.Z), new XYZ(box.Max.X, box.Max.Y, box.Min.Z)),
                Line.CreateBound(new XYZ(box.Max.X, box.Max.Y, box.Min.Z), new XYZ(box.Min.X, box.Max.Y, box.Min.Z)),
                Line.CreateBound(new XYZ(box.Min.X, box.Max.Y, box.Min.Z), new XYZ(box.Min.X, box.Min.Y, box.Min.Z)),
            });
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, XYZ.BasisZ, height);
        }

        /// <summary>
        /// The line from the bottom corner to the top corner of the solid's box.
        /// </summary>
        public static Curve ToPolyLine(this Solid solid)
        {
            return solid.GetBoundingBox().ToPolyLine();
        }

        /// <summary>
        /// The line from the box's first corner to its last.
        /// </summary>
        public static Curve ToPolyLine(this BoundingBoxXYZ box)
        {
            return box.Min.IsAlmostEqualTo(box.Max) ? null : Line.CreateBound(box.Min, box.Max);
        }

        /// <summary>
        /// The first solid with volume of the geometry.
        /// </summary>
        public static bool ToSolid(this GeometryElement geometry, out Solid solid)
        {
            solid = geometry == null ? null : geometry.OfType<Solid>().FirstOrDefault(s => s.Volume > 0);
            return solid != null;
        }

        /// <summary>
        /// Where the two solids overlap; null when they do not (or the overlap cannot be made).
        /// </summary>
        public static Solid IntersectDispose(this Solid solid, Solid other)
        {
            try
            {
                Solid overlap = BooleanOperationsUtils.ExecuteBooleanOperation(solid, other, BooleanOperationsType.Intersect);
                return overlap != null && overlap.Volume > 0 ? overlap : null;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                return null;
            }
        }

        public static Curve GetLocationCurve(this Element element)
        {
            var location = element == null ? null : element.Location as LocationCurve;
            return location == null ? null : location.Curve;
        }

        public static BuiltInCategory GetBuiltInCategory(this Category category)
        {
            return (BuiltInCategory)category.Id.IntegerValue;
        }

        public static Category GetCategory(this Element element)
        {
            return element.Category;
        }

        public static Transform GetTransform(this Element element)
        {
            var instance = element as Instance;
            return instance == null ? Transform.Identity : instance.GetTransform();
        }

        /// <summary>
        /// Limits a line member (wall, beam) by the two normal planes of the transform (the
        /// crossing element's): its end nearer the transform's origin is brought along the member
        /// onto the plane through that origin across the member; no transform, no change.
        /// </summary>
        public static void LimitElementBy2Normal(this Element element, Transform transform)
        {
            var location = transform == null ? null : element.Location as LocationCurve;
            var line = location == null ? null : location.Curve as Line;
            if (line == null)
            {
                return;
            }
            XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
            XYZ direction = (end - start).Normalize();
            XYZ origin = transform.Origin;
            int index = new XYZ(start.X - origin.X, start.Y - origin.Y, 0).GetLength() <= new XYZ(end.X - origin.X, end.Y - origin.Y, 0).GetLength() ? 0 : 1;
            XYZ point = line.GetEndPoint(index);
            double along = (origin - point).DotProduct(direction);
            XYZ moved = point + direction * along;
            if (Math.Abs(along) < 1e-9 || moved.DistanceTo(line.GetEndPoint(1 - index)) < 1e-6)
            {
                return;
            }
            location.Curve = index == 0 ? Line.CreateBound(moved, end) : Line.CreateBound(start, moved);
        }

        /// <summary>
        /// True when the document is not one the add-in has a project for (a family, or no
        /// project open).
        /// </summary>
        public static bool CheckProject(this Document document)
        {
            if (document == null || document.IsFamilyDocument)
            {
                return true;
            }
            IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            return manager == null || manager.ActiveRevitModel == null;
        }

        /// <summary>
        /// The elements of the class (its types when elementTypes is set, else its instances).
        /// </summary>
        public static IList<Element> GetElementsByType(this Document document, Type type, bool elementTypes)
        {
            var collector = new FilteredElementCollector(document).OfClass(type);
            return (elementTypes ? collector.WhereElementIsElementType() : collector.WhereElementIsNotElementType()).ToElements().ToList();
        }

        /// <summary>
        /// The ids of those that stand in the document.
        /// </summary>
        public static IList<ElementId> GetElementIds(this Document document, ElementId[] ids)
        {
            return ids.Where(id => document.GetElement(id) != null).ToList();
        }

        /// <summary>
        /// The elements of those ids that stand in the document, by id.
        /// </summary>
        public static IDictionary<ElementId, Element> GetElementsAndTheirIds(this Document document, IList<ElementId> ids)
        {
            var found = new Dictionary<ElementId, Element>();
            foreach (ElementId id in ids)
            {
                Element element = document.GetElement(id);
                if (element != null && !found.ContainsKey(id))
                {
                    found.Add(id, element);
                }
            }
            return found;
        }

        /// <summary>
        /// The value as the host shows it (the text of a text parameter).
        /// </summary>
        public static string GetValueString(this Parameter parameter)
        {
            return parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
        }

        /// <summary>
        /// Whether the element must stay as the structure has it: one entry, set for a structural
        /// wall (结构).
        /// </summary>
        public static IList<ParameterSyncEntity> GetParameterSyncEntities(this Element element)
        {
            Parameter structural = element.LookupParameter("结构");
            return new List<ParameterSyncEntity> { new ParameterSyncEntity { MustSync = structural != null && structural.AsInteger() == 1 } };
        }

        /// <summary>
        /// The elements of the model: those of a category that are not types and belong to no view.
        /// </summary>
        public static IList<Element> ModelElements(this Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements()
                .Where(e => e.Category != null && e.OwnerViewId == ElementId.InvalidElementId).ToList();
        }

        public static bool IsTrimedNotEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text) && text.Trim().Length > 0;
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands
{
    /// <summary>
    /// An element as a component the improvement compares across the host and its links: the
    /// element and a code made of its category, type and place (mm), the same for an element and
    /// its copy in a link.
    /// </summary>
    public class Component
    {
        public Component(Element element)
        {
            Element = element;
            BoundingBoxXYZ box = element.get_BoundingBox(null);
            Code = string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", element.Category == null ? -1 : element.Category.Id.IntegerValue,
                element.Name, box == null ? string.Empty : string.Join(",", new[] { box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z }
                    .Select(v => Math.Round(v * 304.8).ToString(CultureInfo.InvariantCulture))));
        }

        public Element Element { get; private set; }

        public string Code { get; set; }

        public bool IsSameComponent(Component other)
        {
            return other != null && other.Code == Code;
        }

        /// <summary>
        /// The component's element in the document: itself when it is of that document, else the
        /// element of the same unique id there.
        /// </summary>
        public Element ToElement(Document document)
        {
            return Element.Document == document ? Element : document.GetElement(Element.UniqueId) ?? Element;
        }
    }

    public abstract partial class ModelImproveBaseCommand
    {
        /// <summary>
        /// The id of the element (a level); null for anything else.
        /// </summary>
        protected static ElementId ConvertToId(object element)
        {
            var found = element as Element;
            return found == null ? null : found.Id;
        }
    }
}
