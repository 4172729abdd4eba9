using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.LouTiCalculators;
using Element = Autodesk.Revit.DB.Element;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>A point of a plane (a section's across and up).</summary>
    public struct Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X;
        public double Y;
    }

    /// <summary>A curve of a plane as its points (feet), and whether it is given in a reference frame.</summary>
    public class PlaneCurve
    {
        public PlaneCurve(IList<XYZ> points, bool isReference)
        {
            Points = points;
            IsReference = isReference;
        }

        public IList<XYZ> Points { get; private set; }

        public bool IsReference { get; private set; }

        /// <summary>The height of its lowest point.</summary>
        public double MinZ
        {
            get { return Points.Count == 0 ? 0.0 : Points.Min(p => p.Z); }
        }
    }

    /// <summary>A plane surface: its outline and its holes (feet).</summary>
    public class Surface
    {
        public Surface(PlaneCurve outline, IEnumerable<PlaneCurve> holes)
        {
            Outline = outline;
            Holes = holes.ToList();
        }

        public PlaneCurve Outline { get; private set; }

        public IList<PlaneCurve> Holes { get; private set; }

        /// <summary>Whether its outline closes on itself (its last point is its first).</summary>
        public bool IsClosed
        {
            get { return Outline.Points.Count > 2 && Outline.Points[0].IsAlmostEqualTo(Outline.Points[Outline.Points.Count - 1]); }
        }

        /// <summary>Its area (ft²): the outline's less the holes'.</summary>
        public double Area
        {
            get { return PolygonArea(Outline.Points) - Holes.Sum(h => PolygonArea(h.Points)); }
        }

        public PlaneCurve GetSurfaceCurve()
        {
            return Outline;
        }

        private static double PolygonArea(IList<XYZ> points)
        {
            var sum = XYZ.Zero;
            for (var k = 0; k < points.Count; k++)
            {
                sum = sum + points[k].CrossProduct(points[(k + 1) % points.Count]);
            }
            return sum.GetLength() / 2.0;
        }
    }

    /// <summary>A location line of a wall: its line at the wall's bottom.</summary>
    public class LocationLine
    {
        public Curve BottomLine { get; set; }

        public bool IsReference { get; set; }
    }

    /// <summary>A side of a component: its front (exterior), back, start (left) and end (right).</summary>
    public enum CompDir
    {
        FORTH,
        BACK,
        LEFT,
        RIGHT
    }

    /// <summary>What a deduction of surfaces takes: their area.</summary>
    public enum DeductionType
    {
        DeductionArea
    }

    public static class HardCodeUtil
    {
        /// <summary>The key of a component's bottom face among the components on its faces.</summary>
        public const string BOTTOMFACE = ModelInstance.BottomFace;

        /// <summary>The function of the layer that stands for a wall's web (mesh): a membrane.</summary>
        public static readonly string CompoundFunctionStructureRreplaceWallWebMat = MaterialFunctionAssignment.Membrane.ToString();
    }

    /// <summary>A component's local frame: its origin, along, up and across.</summary>
    public class LocationFrame
    {
        public XYZ Origin { get; set; }
        public XYZ XAxis { get; set; }
        public XYZ YAxis { get; set; }
        public XYZ ZAxis { get; set; }
    }

    /// <summary>A component beside another, with its frame (origin at its lowest corner, along the other's length, up).</summary>
    public class OuterComponent
    {
        public ModelInstance Instance { get; set; }

        public LocationFrame LocationPointyz { get; set; }
    }

    /// <summary>The host model's elements behind the instances (the calls of RevitProvider).</summary>
    public static class RevitProviderExtensions
    {
        private static ModelInstance Instance(Guid productId)
        {
            return new InstanceProvider().GetInsById(productId);
        }

        /// <summary>The element the product stands for (null when none).</summary>
        public static Element GetRevitInstanceById(this RevitProvider provider, Guid productId)
        {
            var instance = Instance(productId);
            return instance == null || instance.Instance == null ? null : instance.Instance.InnerElement() as Element;
        }

        public static Document GetRevitDocument(this RevitProvider provider, Guid productId)
        {
            var element = provider.GetRevitInstanceById(productId);
            return element == null ? null : element.Document;
        }

        /// <summary>
        /// The product's solids (its element's solids of some volume; the element's geometry is its body as the
        /// model's joins and openings leave it, the original one and the one left by a Boolean difference alike).
        /// </summary>
        public static List<Solid> GetSolidEx(this RevitProvider provider, Guid productId, GeometryType type)
        {
            return Solids(provider.GetRevitInstanceById(productId)).Where(s => s.Volume > 0).ToList();
        }

        /// <summary>The product's surfaces: the plane faces of its solids of no volume (a product that is a face).</summary>
        public static List<Surface> GetSurfacesEx(this RevitProvider provider, Guid productId, GeometryType type)
        {
            return Solids(provider.GetRevitInstanceById(productId)).Where(s => s.Volume <= 0)
                .SelectMany(s => s.Faces.Cast<Face>()).OfType<PlanarFace>().Select(ToSurface).ToList();
        }

        /// <summary>The instance the product is a part of (null when it is a part of none).</summary>
        public static ModelInstance ParentInstanceExtend(this RevitProvider provider, Guid productId)
        {
            var instance = Instance(productId);
            return instance == null || instance.ParentId == Guid.Empty ? null : Instance(instance.ParentId);
        }

        /// <summary>
        /// The wall of the product (its own element, or the first wall meeting it) and the names of the components
        /// beside that wall on its front, back, left and right (null where none is).
        /// </summary>
        public static Wall GetRevitWallBy6Dir(this RevitProvider provider, Guid productId, out string fname, out string bname, out string lname, out string rname)
        {
            fname = bname = lname = rname = null;
            var instance = Instance(productId);
            if (instance == null)
            {
                return null;
            }
            var wallInstance = provider.GetRevitInstanceById(productId) is Wall ? instance
                : CurrentModel.GetIntersectComponents(instance).FirstOrDefault(c => provider.GetRevitInstanceById(c.Id) is Wall);
            if (wallInstance == null)
            {
                return null;
            }
            var wall = (Wall)provider.GetRevitInstanceById(wallInstance.Id);
            foreach (var side in CurrentModel.GetIntersectComponents(wallInstance))
            {
                switch (SideOf(wall, provider.GetRevitInstanceById(side.Id)))
                {
                    case CompDir.FORTH: fname = fname ?? side.Name; break;
                    case CompDir.BACK: bname = bname ?? side.Name; break;
                    case CompDir.LEFT: lname = lname ?? side.Name; break;
                    case CompDir.RIGHT: rname = rname ?? side.Name; break;
                }
            }
            return wall;
        }

        /// <summary>
        /// The openings of the doors in the joined product's wall that meet the host product: for each, its outline
        /// on the wall's front face and on its back face.
        /// </summary>
        public static IList<IList<PlaneCurve>> GetDoorOpenings(this RevitProvider provider, Document document, Guid hostProductId, Guid joinedProductId)
        {
            var openings = new List<IList<PlaneCurve>>();
            var wall = provider.GetRevitInstanceById(joinedProductId) as Wall;
            var hostBox = BoxOf(provider.GetRevitInstanceById(hostProductId));
            if (wall == null || document == null || hostBox == null)
            {
                return openings;
            }
            var line = ((LocationCurve)wall.Location).Curve;
            var along = (line.GetEndPoint(1) - line.GetEndPoint(0)).Normalize();
            var across = wall.Orientation.Multiply(wall.Width / 2.0);
            foreach (var id in wall.FindInserts(true, false, false, false))
            {
                var door = document.GetElement(id) as FamilyInstance;
                var box = BoxOf(door);
                if (door == null || box == null || (BuiltInCategory)door.Category.Id.IntegerValue != BuiltInCategory.OST_Doors
                    || box.Min.Z > hostBox.Max.Z || box.Max.Z < hostBox.Min.Z)
                {
                    continue;
                }
                var centre = ((LocationPoint)door.Location).Point;
                var half = along.Multiply(Math.Abs((box.Max - box.Min).DotProduct(along)) / 2.0);
                var bottom = new XYZ(centre.X, centre.Y, box.Min.Z);
                var up = XYZ.BasisZ.Multiply(box.Max.Z - box.Min.Z);
                openings.Add(new List<PlaneCurve>
                {
                    Rectangle(bottom + across - half, half.Multiply(2.0), up),
                    Rectangle(bottom - across - half, half.Multiply(2.0), up)
                });
            }
            return openings;
        }

        /// <summary>
        /// The wall's location line at its bottom and the widths of its layers: bwidth its exterior shell's, fwidth
        /// its interior shell's, rwidth its core's; cs its structure.
        /// </summary>
        public static void GetLocationLinesBaisInfo(this RevitProvider provider, bool atBottom, out double bwidth, out double fwidth, out double rwidth,
            out CompoundStructure cs, Wall wall, string fname, string bname, bool reversed, out List<LocationLine> locationLines)
        {
            cs = wall.GetCompoundStructure();
            bwidth = ShellWidth(cs, ShellLayerType.Exterior);
            fwidth = ShellWidth(cs, ShellLayerType.Interior);
            rwidth = cs.GetWidth() - bwidth - fwidth;
            var curve = ((LocationCurve)wall.Location).Curve;
            var box = BoxOf(wall);
            var z = box == null ? 0.0 : (atBottom ? box.Min.Z : box.Max.Z) - curve.GetEndPoint(0).Z;
            var line = curve.CreateTransformed(Transform.CreateTranslation(new XYZ(0, 0, z)));
            locationLines = new List<LocationLine> { new LocationLine { BottomLine = reversed ? line.CreateReversed() : line, IsReference = false } };
        }

        /// <summary>The width of a structure's shell layers on the side (0 without any).</summary>
        internal static double ShellWidth(CompoundStructure cs, ShellLayerType side)
        {
            var count = cs.GetNumberOfShellLayers(side);
            var width = 0.0;
            for (var k = 0; k < count; k++)
            {
                width += cs.GetLayerWidth(side == ShellLayerType.Exterior ? k : cs.LayerCount - 1 - k);
            }
            return width;
        }

        /// <summary>Where the other element lies from the wall: before its front face, behind it, past its start or its end.</summary>
        internal static CompDir? SideOf(Wall wall, Element other)
        {
            var box = BoxOf(other);
            if (wall == null || box == null || other.Id == wall.Id)
            {
                return null;
            }
            var line = ((LocationCurve)wall.Location).Curve;
            var start = line.GetEndPoint(0);
            var along = line.GetEndPoint(1) - start;
            var centre = (box.Min + box.Max).Multiply(0.5) - start;
            var t = centre.DotProduct(along.Normalize());
            if (t < 0)
            {
                return CompDir.LEFT;
            }
            if (t > along.GetLength())
            {
                return CompDir.RIGHT;
            }
            return centre.DotProduct(wall.Orientation) >= 0 ? CompDir.FORTH : CompDir.BACK;
        }

        internal static IEnumerable<Solid> Solids(Element element)
        {
            var geometry = element == null ? null : element.get_Geometry(new Options());
            return geometry == null ? Enumerable.Empty<Solid>() : geometry.OfType<Solid>();
        }

        internal static BoundingBoxXYZ BoxOf(Element element)
        {
            var solids = Solids(element).Where(s => s.Volume > 0).ToList();
            if (solids.Count == 0)
            {
                return null;
            }
            var boxes = solids.Select(s => s.GetBoundingBox()).ToList();
            return new BoundingBoxXYZ
            {
                Min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
                Max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z))
            };
        }

        private static PlaneCurve Rectangle(XYZ corner, XYZ along, XYZ up)
        {
            return new PlaneCurve(new List<XYZ> { corner, corner + along, corner + along + up, corner + up, corner }, false);
        }

        private static Surface ToSurface(PlanarFace face)
        {
            var loops = face.GetEdgesAsCurveLoops().Select(l => new PlaneCurve(Closed(l.SelectMany(c => c.Tessellate().Take(c.Tessellate().Count - 1))), false)).ToList();
            return new Surface(loops[0], loops.Skip(1));
        }

        internal static IList<XYZ> Closed(IEnumerable<XYZ> points)
        {
            var list = points.ToList();
            if (list.Count > 0)
            {
                list.Add(list[0]);
            }
            return list;
        }
    }

    /// <summary>The plane geometry a calculation makes (the calls of CalGeometryFactory).</summary>
    public static class CalGeometryFactoryExtensions
    {
        public static PlaneCurve CreatePlaneCurve(this CalGeometryFactory factory, Curve curve, bool isReference)
        {
            return new PlaneCurve(curve.Tessellate(), isReference);
        }

        public static Transform CreateTransform(this CalGeometryFactory factory, XYZ origin, XYZ xAxis, XYZ yAxis, XYZ zAxis)
        {
            var transform = Transform.Identity;
            transform.Origin = origin;
            transform.BasisX = xAxis;
            transform.BasisY = yAxis;
            transform.BasisZ = zAxis;
            return transform;
        }

        /// <summary>A line of a plane, in the plane's own frame (across X, up Y).</summary>
        public static Line CreateLine(this CalGeometryFactory factory, Point2D start, Point2D end)
        {
            return Line.CreateBound(new XYZ(start.X, start.Y, 0), new XYZ(end.X, end.Y, 0));
        }

        public static Curve TransformLine(this CalGeometryFactory factory, Line line, Transform transform)
        {
            return line.CreateTransformed(transform);
        }

        public static Surface CreateSurface(this CalGeometryFactory factory, PlaneCurve outline)
        {
            return new Surface(outline, new PlaneCurve[0]);
        }

        public static Surface CreateSurface(this CalGeometryFactory factory, Surface surface)
        {
            return new Surface(surface.Outline, surface.Holes);
        }

        /// <summary>The origin surface with its hole (the origin hole's outline) replaced by the target hole.</summary>
        public static Surface CreatePolygonalSurfaceByOriginHoleAndTargetHole(this CalGeometryFactory factory, Surface origin, Surface originHole, Surface targetHole)
        {
            var holes = origin.Holes.Where(h => !SamePoints(h, originHole.Outline)).ToList();
            holes.Add(targetHole.Outline);
            return new Surface(origin.Outline, holes);
        }

        private static bool SamePoints(PlaneCurve a, PlaneCurve b)
        {
            return a.Points.Count == b.Points.Count && a.Points.Zip(b.Points, (p, q) => p.IsAlmostEqualTo(q)).All(x => x);
        }
    }

    public static class SurfaceExtenderHelpor
    {
        /// <summary>
        /// The opening's outline stretched down to the host line: its lowest points lowered to the host line's
        /// height, or only to the highest limit line between the two.
        /// </summary>
        public static PlaneCurve GetExtendFloorOpeningCurve(PlaneCurve hostLine, Surface opening, IList<PlaneCurve> limits)
        {
            var outline = opening.Outline;
            var bottom = outline.MinZ;
            var target = hostLine.MinZ;
            foreach (var limit in limits.Where(l => l.Points.Count > 0))
            {
                var z = limit.MinZ;
                if (z < bottom && z > target)
                {
                    target = z;
                }
            }
            return new PlaneCurve(outline.Points.Select(p => Math.Abs(p.Z - bottom) < 1e-9 ? new XYZ(p.X, p.Y, target) : p).ToList(), outline.IsReference);
        }
    }

    /// <summary>
    /// Takes components and shapes off a finish being calculated (a finish's quantity is an area, mm²: what a
    /// component takes is its part on the finish's face).
    /// </summary>
    public static class PropertyCalUtil
    {
        private const double Mm = 304.8;

        /// <summary>
        /// The components whose solids these are (the model's instances of the same body), kept on the result as
        /// those the finish is to lose its parts in.
        /// </summary>
        public static void DedcutCompoentAndPolysFromSolids(CalculatorOptions i, IList<Solid> solids, InterResult o)
        {
            var provider = i.Context.RvtProvider;
            foreach (var solid in solids)
            {
                var box = solid.GetBoundingBox();
                var owner = CurrentModel.Instances.FirstOrDefault(c => !o.ResCompoents.Contains(c) && provider.GetSolidEx(c.ProductId, GeometryType.Original)
                    .Any(s => Math.Abs(s.Volume - solid.Volume) < 1e-9 && s.GetBoundingBox().Min.IsAlmostEqualTo(box.Min) && s.GetBoundingBox().Max.IsAlmostEqualTo(box.Max)));
                if (owner != null)
                {
                    o.ResCompoents.Add(owner);
                }
            }
        }

        /// <summary>The finish's result (the options') loses the parts of the finish in the components and in the shapes.</summary>
        public static void DedcutCompoentAndPolys(CalculatorOptions i, IList<ComponentInstance> components, IList<ComponentInstance> polys)
        {
            var finish = i.BaseComponent;
            var provider = i.Context.RvtProvider;
            var finishSolids = finish == null ? new List<Solid>() : provider.GetSolidEx(finish.ProductId, GeometryType.Original);
            var face = finishSolids.SelectMany(s => s.Faces.Cast<Face>()).OfType<PlanarFace>().OrderByDescending(f => f.Area).FirstOrDefault();
            foreach (var component in components.Concat(polys).Where(c => finish == null || c.Id != finish.Id).ToList())
            {
                var area = 0.0;
                foreach (var solid in provider.GetSolidEx(component.Id, GeometryType.Original))
                {
                    foreach (var finishSolid in finishSolids)
                    {
                        Solid part;
                        try
                        {
                            part = BooleanOperationsUtils.ExecuteBooleanOperation(finishSolid, solid, BooleanOperationsType.Intersect);
                        }
                        catch (InvalidOperationException)
                        {
                            continue;
                        }
                        area += part == null || face == null ? 0.0 : part.Faces.Cast<Face>().OfType<PlanarFace>()
                            .Where(f => f.FaceNormal.DotProduct(face.FaceNormal) > 1.0 - 1e-9).Sum(f => f.Area);
                    }
                }
                if (area > 0)
                {
                    i.InterResult.Value -= area * Mm * Mm;
                    i.InterResult.DeductMode = DeductMode.Deduction;
                }
            }
        }

        /// <summary>The result loses the surfaces' areas.</summary>
        public static void DedcutAreaFromSurfaces(CalculatorOptions i, IList<Surface> surfaces, InterResult o, DeductionType type)
        {
            var area = surfaces.Sum(s => s.Area) * Mm * Mm;
            if (area == 0)
            {
                return;
            }
            o.Value -= area;
            o.DeductMode = DeductMode.Deduction;
        }
    }

    /// <summary>The structures of walls and floors as the finish calculators read them.</summary>
    public static class CompoundStructureExtensions
    {
        /// <summary>The wall's structure (its type's).</summary>
        public static CompoundStructure GetCompoundStructure(this Wall wall)
        {
            return wall.WallType.GetCompoundStructure();
        }

        /// <summary>Whether the structure is a compound wall's (of more than one layer).</summary>
        public static bool IsWallCompoundStructure(this CompoundStructure cs)
        {
            return cs.LayerCount > 1;
        }

        /// <summary>The structure's thickness at a height of its own (its layers are the same at every height).</summary>
        public static double GetThicknessAtCoodZ(this CompoundStructure cs, double z)
        {
            return cs.GetWidth();
        }

        /// <summary>The floor the wall stands on (the floor meeting it whose top is at its bottom; null when none is).</summary>
        public static Floor GetLinkedWallHost(this Wall wall)
        {
            var box = RevitProviderExtensions.BoxOf(wall);
            return box == null ? null : new FilteredElementCollector(wall.Document).OfClass(typeof(Floor)).Cast<Floor>()
                .FirstOrDefault(f =>
                {
                    var floor = RevitProviderExtensions.BoxOf(f);
                    return floor != null && Math.Abs(floor.Max.Z - box.Min.Z) < 1e-6 && floor.Min.X <= box.Max.X && floor.Max.X >= box.Min.X
                           && floor.Min.Y <= box.Max.Y && floor.Max.Y >= box.Min.Y;
                });
        }
    }
}
