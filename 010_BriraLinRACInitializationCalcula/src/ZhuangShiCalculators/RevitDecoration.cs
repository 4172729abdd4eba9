using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The options of a Revit decoration calculation: the building (the current project) and the
    /// solids a calculation takes.
    /// </summary>
    public interface IRevitCalculatorOptions
    {
        RvtBuilding RevitBuilding { get; }

        SolidOption GetSolidResultOption();

        /// <summary>
        /// The document of the current model; null without one.
        /// </summary>
        IDocument RevitDoc { get; }

        /// <summary>
        /// The number of the room the calculation is asked for; null for none.
        /// </summary>
        string Room { get; }

        /// <summary>
        /// Whether a wall's standard measures take the defaults of its masonry type.
        /// </summary>
        bool UseQihaoDefault { get; }

        /// <summary>
        /// Whether the calculation follows the project's style (not the rule's).
        /// </summary>
        bool IsProjectStyle { get; }
    }

    /// <summary>
    /// The relations of floor units to the rooms over them.
    /// </summary>
    public interface IRevitRelationship
    {
        IDictionary<CalUnit, IList<IElement>> GetFloorsOfRooms(IList<CalUnit> floors);

        IEnumerable<IElement> GetBoundRooms(CalUnit wall);

        IEnumerable<IElement> GetBoundRooms(IElement element);

        IElement[] GetAllRelevantRooms(CalUnit wall, ICategory[] categories);

        double GetRegionArea(IElement room, CalUnit wall);
    }

    public interface IRvtProject
    {
        SolidOption GetSolidResultOption();
    }

    /// <summary>
    /// The solids a geometry is taken with (the element's own solids).
    /// </summary>
    public class SolidOption
    {
    }

    /// <summary>
    /// The current project as a building; it is also the project.
    /// </summary>
    public class RvtBuilding : IRvtProject
    {
        public T Inherit<T>() where T : class
        {
            return this as T;
        }

        public SolidOption GetSolidResultOption()
        {
            return new SolidOption();
        }
    }

    [Export(typeof(IRevitCalculatorOptions))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RevitCalculatorOptions : IRevitCalculatorOptions
    {
        public RvtBuilding RevitBuilding
        {
            get { return new RvtBuilding(); }
        }

        public SolidOption GetSolidResultOption()
        {
            return new SolidOption();
        }

        public IDocument RevitDoc
        {
            get
            {
                var manager = BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
                return manager == null ? null : manager.Document;
            }
        }

        public string Room
        {
            get { return null; }
        }

        public bool UseQihaoDefault
        {
            get { return false; }
        }

        public bool IsProjectStyle
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The rooms over a floor: the rooms of its document whose plan box overlaps the floor's and whose
    /// box reaches the floor's top.
    /// </summary>
    [Export(typeof(IRevitRelationship))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RevitRelationship : IRevitRelationship
    {
        public IDictionary<CalUnit, IList<IElement>> GetFloorsOfRooms(IList<CalUnit> floors)
        {
            var result = new Dictionary<CalUnit, IList<IElement>>();
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            foreach (var floor in floors)
            {
                var document = floor.Element == null ? null : floor.Element.Document;
                if (document == null)
                {
                    continue;
                }
                var box = floor.Box;
                var rooms = creation.NewCollector(document).OfCategory(BuiltInCategory.OST_Rooms).WhereElementIsNotElementType().ToElements()
                    .Where(room =>
                    {
                        var roomBox = room.get_BoundingBox(null);
                        return roomBox != null && roomBox.Min.X < box.Max.X && roomBox.Max.X > box.Min.X
                               && roomBox.Min.Y < box.Max.Y && roomBox.Max.Y > box.Min.Y
                               && roomBox.Min.Z <= box.Max.Z + 1e-6 && roomBox.Max.Z >= box.Max.Z - 1e-6;
                    }).ToList();
                if (rooms.Count > 0)
                {
                    result[floor] = rooms;
                }
            }
            return result;
        }

        /// <summary>
        /// The elements of the categories (ceilings) that meet the wall's box: over the rooms it bounds.
        /// </summary>
        public IElement[] GetAllRelevantRooms(CalUnit wall, ICategory[] categories)
        {
            var box = wall.Element == null ? null : wall.Element.get_BoundingBox(null);
            if (box == null || wall.Element.Document == null)
            {
                return new IElement[0];
            }
            const double gap = 0.01;
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            return categories.Where(c => c != null).SelectMany(c => creation.NewCollector(wall.Element.Document).OfCategory(c.BuiltInCategory)
                    .WhereElementIsNotElementType().ToElements())
                .Where(e =>
                {
                    var eBox = e.get_BoundingBox(null);
                    return eBox != null && eBox.Min.X <= box.Max.X + gap && eBox.Max.X >= box.Min.X - gap
                           && eBox.Min.Y <= box.Max.Y + gap && eBox.Max.Y >= box.Min.Y - gap
                           && eBox.Min.Z <= box.Max.Z + gap && eBox.Max.Z >= box.Min.Z - gap;
                }).ToArray();
        }

        /// <summary>
        /// The area of the room's region.
        /// </summary>
        public double GetRegionArea(IElement room, CalUnit wall)
        {
            return room == null ? 0.0 : room.UsageArea();
        }

        public IEnumerable<IElement> GetBoundRooms(CalUnit wall)
        {
            return GetBoundRooms(wall.Element);
        }

        /// <summary>
        /// The rooms an element bounds: those of its document whose box meets the element's (one
        /// hundredth of a foot apart at most in plan) and shares its heights.
        /// </summary>
        public IEnumerable<IElement> GetBoundRooms(IElement element)
        {
            var box = element == null ? null : element.get_BoundingBox(null);
            if (box == null || element.Document == null)
            {
                return new List<IElement>();
            }
            const double gap = 0.01;
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            return creation.NewCollector(element.Document).OfCategory(BuiltInCategory.OST_Rooms).WhereElementIsNotElementType().ToElements()
                .Where(room =>
                {
                    var roomBox = room.get_BoundingBox(null);
                    return roomBox != null && roomBox.Min.X <= box.Max.X + gap && roomBox.Max.X >= box.Min.X - gap
                           && roomBox.Min.Y <= box.Max.Y + gap && roomBox.Max.Y >= box.Min.Y - gap
                           && roomBox.Min.Z < box.Max.Z && roomBox.Max.Z > box.Min.Z;
                }).ToList();
        }
    }

    /// <summary>
    /// A point of a plan outline.
    /// </summary>
    public interface IXYZ
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    internal class PlanPoint : IXYZ
    {
        public PlanPoint(XYZ point)
        {
            X = point.X;
            Y = point.Y;
            Z = point.Z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
    }

    /// <summary>
    /// The solids of an element taken with an option.
    /// </summary>
    public class GeometryResult
    {
        public GeometryResult(IList<ISolid> solids)
        {
            Solids = solids;
        }

        public IList<ISolid> Solids { get; private set; }
    }

    /// <summary>
    /// Measures of the elements, solids and faces the floor calculation takes (internal units).
    /// </summary>
    public static class RevitDecorationExtensions
    {
        public static T Inherit<T>(this ILocation location) where T : class
        {
            return location as T;
        }

        public static GeometryResult Geometry(this IElement element, SolidOption option)
        {
            return new GeometryResult(BriraLin.RAC.Geometry.GeometryUtils.GetSolids(element));
        }

        public static IEnumerable<T> ToOfType<T>(this IEnumerable<ISolid> solids)
        {
            return solids.OfType<T>();
        }

        /// <summary>
        /// Whether a point lies within a box in plan.
        /// </summary>
        public static bool IsXYinBox(this XYZ point, CalUnitBox box)
        {
            return point.X >= box.Min.X && point.X <= box.Max.X && point.Y >= box.Min.Y && point.Y <= box.Max.Y;
        }

        /// <summary>
        /// The outline in plan of the solid's largest downward face, its points lowered by the
        /// thickness given; empty without such a face.
        /// </summary>
        public static List<IXYZ> Uncross2DSolid(this ISolid solid, double thickness)
        {
            var face = solid.GetMaxXyFace();
            var loops = face == null ? null : face.GetEdgesAsCurveLoops();
            if (loops == null || loops.Count == 0)
            {
                return new List<IXYZ>();
            }
            return loops[0].Select(c => (IXYZ)new PlanPoint(c.GetEndPoint(0) - new XYZ(0, 0, thickness))).ToList();
        }

        /// <summary>
        /// The area the points enclose in plan.
        /// </summary>
        public static double GetMaxArea(this List<IXYZ> points)
        {
            var sum = 0.0;
            for (var i = 0; i < points.Count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Count];
                sum += a.X * b.Y - b.X * a.Y;
            }
            return Math.Abs(sum) / 2.0;
        }

        /// <summary>
        /// The part of the solid within the box; null where they do not meet.
        /// </summary>
        public static ISolid IntersectionByBox(this ISolid solid, CalUnitBox box)
        {
            var boxSolid = BriraLin.RAC.Core.RevitUtilities.SolidOperationUtils.CreateBox(box.Min, box.Max);
            if (boxSolid == null)
            {
                return null;
            }
            var booleans = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Utilities.IBooleanOperationsUtils>();
            var result = booleans.ExecuteBooleanOperation(solid, boxSolid, BooleanOperationsType.Intersect);
            return result == null || result.Volume <= 0.0 ? null : result;
        }

        /// <summary>
        /// The face of a box-shaped solid's intersection with the box: the face itself where it lies
        /// within the box in plan; null otherwise.
        /// </summary>
        public static IFace IntersectionByBox(this IFace face, CalUnitBox box)
        {
            var loops = face.GetEdgesAsCurveLoops();
            var points = loops.SelectMany(l => l).Select(c => c.GetEndPoint(0)).ToList();
            return points.Count > 0 && points.Any(p => p.IsXYinBox(box)) ? face : null;
        }

        /// <summary>
        /// The solid's largest face facing down (its plan outline); null without one.
        /// </summary>
        public static IFace GetMaxXyFace(this ISolid solid)
        {
            return solid.Faces.Cast<IFace>().Where(f => f.ComputeNormal(f.GetBoundingBox().Min).Z < -1.0 + 1e-6)
                .OrderByDescending(f => f.Area).FirstOrDefault();
        }

        public static double CalFaceArea(this IFace face)
        {
            return face == null ? 0.0 : face.Area;
        }

        public static double ConvertToDouble(this string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0;
        }
    }
}
