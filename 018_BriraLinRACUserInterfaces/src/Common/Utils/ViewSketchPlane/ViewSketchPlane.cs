using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Common.Utils.ViewSketchPlane
{
    /// <summary>
    /// The sketch plane a storey's boundary lines are drawn on in a plan (named after the storey's
    /// level with SketchPlaneExtension.SketchPlaneNameSuffix), with what the boundary panel does
    /// with those lines: draw them from a slab's edges, trim them to their corners, note their
    /// lengths.
    /// </summary>
    public class ViewSketchPlane
    {
        private const double MmPerFoot = 304.8;
        private Document document;
        private View view;
        private ElementId levelId;
        private double exposure;
        private SketchPlane sketchPlane;
        private readonly List<BoundaryLine> generated = new List<BoundaryLine>();

        public ViewSketchPlane()
        {
            GeomtryUtils = new GeometryUtils();
        }

        /// <summary>The faces of elements the lines are taken from.</summary>
        public GeometryUtils GeomtryUtils { get; private set; }

        /// <summary>The plane for a storey's layout: on its level, raised by the exposure (feet).</summary>
        public static ViewSketchPlane CreateFromLayOut(Document document, ElementId levelId, double exposure)
        {
            return new ViewSketchPlane { document = document, levelId = levelId, exposure = exposure };
        }

        public void Initialize(Document document, View view)
        {
            this.document = document;
            this.view = view;
            this.levelId = view == null || view.GenLevel == null ? ElementId.InvalidElementId : view.GenLevel.Id;
        }

        /// <summary>The element's own axes: the world's, at the top middle of its box.</summary>
        public Transform GenerateUCS(Element element)
        {
            BoundingBoxXYZ box = element.get_BoundingBox(null);
            Transform ucs = Transform.Identity;
            ucs.Origin = new XYZ((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, box.Max.Z);
            return ucs;
        }

        /// <summary>
        /// The loop's lines as model lines of the plane, from its startIndex-th curve on; each is a
        /// boundary line (its appearance type "Boundary" unless set otherwise).
        /// </summary>
        public IList<BoundaryLine> GenerateBoundaryFromCurveLoop(CurveLoop curveLoop, int startIndex)
        {
            List<Curve> curves = curveLoop.ToList();
            if (curves.Count == 0)
            {
                return null;
            }
            var lines = new List<BoundaryLine>();
            using (var transaction = new Transaction(document, "创建边界线"))
            {
                transaction.Start();
                SketchPlane plane = GetSketchPlane();
                double z = plane.GetPlane().Origin.Z;
                for (int i = 0; i < curves.Count; i++)
                {
                    Curve curve = curves[(startIndex + i) % curves.Count];
                    XYZ a = curve.GetEndPoint(0), b = curve.GetEndPoint(1);
                    Line line = Line.CreateBound(new XYZ(a.X, a.Y, z), new XYZ(b.X, b.Y, z));
                    lines.Add(new BoundaryLine(document.Create.NewModelCurve(line, plane)));
                }
                transaction.Commit();
            }
            generated.AddRange(lines);
            return lines;
        }

        /// <summary>The lines drawn note their appearance type (in their comments).</summary>
        public void ApplyToComboboxe(Document document)
        {
            using (var transaction = new Transaction(document, "边界线类型"))
            {
                transaction.Start();
                foreach (BoundaryLine line in generated)
                {
                    Parameter comments = line.Line.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                    if (comments != null && !comments.IsReadOnly)
                    {
                        comments.Set(line.Appearance_x0020_Type);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>Each straight line meeting another near an end is trimmed or extended to their corner.</summary>
        public void ExecuteTrimAll(IList<ModelCurve> curves)
        {
            double tolerance = 1000 / MmPerFoot;
            using (var transaction = new Transaction(document, "边界线转角"))
            {
                transaction.Start();
                foreach (ModelCurve curve in curves.Distinct())
                {
                    var line = curve.GeometryCurve as Line;
                    if (line == null)
                    {
                        continue;
                    }
                    XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
                    foreach (ModelCurve other in curves.Where(c => c != curve))
                    {
                        var otherLine = other.GeometryCurve as Line;
                        XYZ corner = otherLine == null ? null : Corner(start, end, otherLine.GetEndPoint(0), otherLine.GetEndPoint(1));
                        if (corner == null)
                        {
                            continue;
                        }
                        if (corner.DistanceTo(start) < tolerance && corner.DistanceTo(start) <= corner.DistanceTo(end))
                        {
                            start = corner;
                        }
                        else if (corner.DistanceTo(end) < tolerance)
                        {
                            end = corner;
                        }
                    }
                    if (start.DistanceTo(end) > 1e-6 && (!start.IsAlmostEqualTo(line.GetEndPoint(0)) || !end.IsAlmostEqualTo(line.GetEndPoint(1))))
                    {
                        curve.GeometryCurve = Line.CreateBound(start, end);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>Each line notes its length (mm) in its comments.</summary>
        public void CalculateAndAssignLengthToCurves(IList<ModelCurve> curves)
        {
            using (var transaction = new Transaction(document, "边界线长度"))
            {
                transaction.Start();
                foreach (ModelCurve curve in curves.Distinct())
                {
                    Parameter comments = curve.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                    if (comments != null && !comments.IsReadOnly)
                    {
                        comments.Set(Math.Round(curve.GeometryCurve.Length * MmPerFoot).ToString());
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>The plane of the storey's level (named after it), made once.</summary>
        private SketchPlane GetSketchPlane()
        {
            if (sketchPlane != null)
            {
                return sketchPlane;
            }
            var level = document.GetElement(levelId) as Level;
            string name = (level == null ? string.Empty : level.Name) + SketchPlaneExtension.SketchPlaneNameSuffix;
            sketchPlane = new FilteredElementCollector(document).OfClass(typeof(SketchPlane)).Cast<SketchPlane>().FirstOrDefault(p => p.Name == name);
            if (sketchPlane == null)
            {
                double z = (level == null ? 0 : level.Elevation) + exposure;
                sketchPlane = SketchPlane.Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, z)));
                sketchPlane.Name = name;
            }
            return sketchPlane;
        }

        /// <summary>Where the two lines (unbounded, in plan) cross; null when they run parallel.</summary>
        private static XYZ Corner(XYZ a0, XYZ a1, XYZ b0, XYZ b1)
        {
            double dax = a1.X - a0.X, day = a1.Y - a0.Y, dbx = b1.X - b0.X, dby = b1.Y - b0.Y;
            double cross = dax * dby - day * dbx;
            if (Math.Abs(cross) < 1e-9)
            {
                return null;
            }
            double t = ((b0.X - a0.X) * dby - (b0.Y - a0.Y) * dbx) / cross;
            return new XYZ(a0.X + t * dax, a0.Y + t * day, a0.Z);
        }
    }

    /// <summary>A boundary line drawn: its model line and its appearance type.</summary>
    public class BoundaryLine
    {
        public BoundaryLine(ModelCurve line)
        {
            Line = line;
            Appearance_x0020_Type = "Boundary";
        }

        public ModelCurve Line { get; private set; }

        public string Appearance_x0020_Type { get; set; }
    }

    /// <summary>The faces of an element's solids.</summary>
    public class GeometryUtils
    {
        /// <summary>The planar face whose normal runs along the direction at that height (the top face).</summary>
        public PlanarFace GetFacesByDirectionAndOriginZ(Element element, XYZ direction, double z)
        {
            return Faces(element).FirstOrDefault(f => f.FaceNormal.IsAlmostEqualTo(direction.Normalize()) && Math.Abs(f.Origin.Z - z) < 1e-6);
        }

        /// <summary>The planar faces facing along the direction or against it.</summary>
        public IList<PlanarFace> GetFacesByDirection(Element element, XYZ direction)
        {
            XYZ d = direction.Normalize();
            return Faces(element).Where(f => f.FaceNormal.IsAlmostEqualTo(d) || f.FaceNormal.IsAlmostEqualTo(d.Negate())).ToList();
        }

        private static IEnumerable<PlanarFace> Faces(Element element)
        {
            GeometryElement geometry = element.get_Geometry(new Options { ComputeReferences = false, DetailLevel = ViewDetailLevel.Fine });
            return geometry == null ? Enumerable.Empty<PlanarFace>() : geometry.OfType<Solid>().SelectMany(s => s.Faces.Cast<Face>()).OfType<PlanarFace>();
        }
    }

    /// <summary>A curve walked one way (Flip walks it the other).</summary>
    public class Contour
    {
        public Contour(Curve curve)
        {
            Curve = curve;
        }

        public Curve Curve { get; private set; }

        public void Flip()
        {
            Curve = Curve.CreateReversed();
        }
    }

    public static class ContourExtensions
    {
        /// <summary>The face has the contour as an edge, walked the same way.</summary>
        public static bool IsInside(this Face face, Contour contour)
        {
            XYZ start = contour.Curve.GetEndPoint(0), end = contour.Curve.GetEndPoint(1);
            return face.GetEdgesAsCurveLoops().SelectMany(l => l).Any(c => c.GetEndPoint(0).IsAlmostEqualTo(start) && c.GetEndPoint(1).IsAlmostEqualTo(end));
        }
    }

    /// <summary>A closed loop of edges.</summary>
    public class EdgeLoop
    {
        public CurveLoop CurveLoops { get; set; }
    }

    /// <summary>Loops of edges joined into closed loops.</summary>
    public class CurveLoopIntersection
    {
        /// <summary>Each loop with the gaps between its curves shorter than the tolerance closed.</summary>
        public IList<CurveLoop> ComputeIntersection(IList<CurveLoop> loops, double tolerance)
        {
            var result = new List<CurveLoop>();
            foreach (CurveLoop loop in loops)
            {
                List<Curve> curves = loop.ToList();
                var joined = new List<Curve>();
                for (int i = 0; i < curves.Count; i++)
                {
                    XYZ start = curves[i].GetEndPoint(0), end = curves[i].GetEndPoint(1);
                    XYZ next = curves[(i + 1) % curves.Count].GetEndPoint(0);
                    if (curves[i] is Line && end.DistanceTo(next) < tolerance)
                    {
                        end = next;
                    }
                    joined.Add(curves[i] is Line ? Line.CreateBound(start, end) : curves[i]);
                }
                result.Add(CurveLoop.Create(joined));
            }
            return result;
        }

        /// <summary>The closed loops, each running counterclockwise about the normal.</summary>
        public IList<EdgeLoop> EdgesFromCurveLoopCollection(IList<CurveLoop> loops, XYZ normal)
        {
            var result = new List<EdgeLoop>();
            foreach (CurveLoop loop in loops.Where(l => !l.IsOpen()))
            {
                if (!loop.IsCounterclockwise(normal))
                {
                    loop.Flip();
                }
                result.Add(new EdgeLoop { CurveLoops = loop });
            }
            return result;
        }
    }

    /// <summary>A box solid of the bounds.</summary>
    public class SolidFromBoundsBuilder
    {
        private readonly BoundingBoxXYZ box;

        public SolidFromBoundsBuilder(BoundingBoxXYZ box)
        {
            this.box = box;
        }

        public Solid Build()
        {
            XYZ min = box.Min, max = box.Max;
            var loop = CurveLoop.Create(new List<Curve>
            {
                Line.CreateBound(new XYZ(min.X, min.Y, min.Z), new XYZ(max.X, min.Y, min.Z)),
                Line.CreateBound(new XYZ(max.X, min.Y, min.Z), new XYZ(max.X, max.Y, min.Z)),
                Line.CreateBound(new XYZ(max.X, max.Y, min.Z), new XYZ(min.X, max.Y, min.Z)),
                Line.CreateBound(new XYZ(min.X, max.Y, min.Z), new XYZ(min.X, min.Y, min.Z)),
            });
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, XYZ.BasisZ, Math.Max(max.Z - min.Z, 1e-3));
        }
    }

    /// <summary>The slabs of a storey.</summary>
    public class FloorInstanceQuery
    {
        /// <summary>The floors on the level of that name; null when the document has no such level.</summary>
        public IEnumerable<Floor> GetRelatedElements(Document document, string levelName)
        {
            Level level = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().FirstOrDefault(l => l.Name == levelName);
            if (level == null)
            {
                return null;
            }
            return new FilteredElementCollector(document).OfClass(typeof(Floor)).Cast<Floor>().Where(f => f.LevelId == level.Id).ToList();
        }
    }

    /// <summary>The names of the panel's sketch planes: the storey's level name and this suffix.</summary>
    public static class SketchPlaneExtension
    {
        public const string SketchPlaneNameSuffix = "_边界草图";
    }

    /// <summary>The names of the panel's reference planes: the plan's name and this suffix.</summary>
    public static class ReferencePlaneExtension
    {
        public const string RefName = "_边界参照";
    }
}
