using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Categories
{
    /// <summary>The category codes of the component kinds (their type numbers).</summary>
    public static class ComponentCategories
    {
        /// <summary>The walls.</summary>
        public static readonly CategoryCode WDQ = new CategoryCode(((int)ComponentType.Qiang).ToString());
    }
}

namespace BriraLin.RAC.Core.DB.Model
{
    /// <summary>A curve where two centre lines meet.</summary>
    public class Curve
    {
        public Curve(ICurve geometry)
        {
            Geometry = geometry;
        }

        public ICurve Geometry { get; private set; }
    }

    /// <summary>A straight piece where two centre lines run together.</summary>
    public class Line : Curve
    {
        public Line(ICurve geometry)
            : base(geometry)
        {
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.DB.Model;

    /// <summary>How a prepared face is deducted.</summary>
    public enum DeductionMode
    {
        /// <summary>At the opening (领口).</summary>
        Lingkou = 0,
        /// <summary>Cut off where it meets.</summary>
        IntersectChoppedOut
    }

    /// <summary>
    /// A face of a component prepared for deduction: its face and its area (mm²).
    /// </summary>
    public class FaceInstance : ModelInstance
    {
        public FaceInstance(ModelInstance owner, IFace face, DeductionMode mode)
        {
            Owner = owner;
            Face = face;
            Mode = mode;
            Name = owner == null ? null : owner.Name;
        }

        public ModelInstance Owner { get; private set; }
        public IFace Face { get; private set; }
        public DeductionMode Mode { get; private set; }

        public double FaceArea
        {
            get { return Face == null ? 0.0 : Face.CalcArea(); }
        }
    }

    /// <summary>A surface of a component.</summary>
    public class ModelSurface
    {
        public ModelSurface(ModelInstance component, IFace face)
        {
            Component = component;
            Face = face;
        }

        public object Component { get; private set; }
        public IFace Face { get; private set; }
    }

    /// <summary>
    /// Prepares the faces a wall-face finish deducts.
    /// </summary>
    public static class DeductionPreprocessor
    {
        /// <summary>
        /// The component's fair-faced (清水) surface as a face to deduct: the given surface, else its
        /// largest vertical face; null without a solid.
        /// </summary>
        public static FaceInstance GetWaterSurfaceAndExportToFaceInstances(ModelInstance component, ModelSurface surface, DeductionMode mode)
        {
            if (component == null)
            {
                return null;
            }
            var face = surface != null ? surface.Face : Geomechanics.LargestSide(component);
            return face == null ? null : new FaceInstance(component, face, mode);
        }
    }

    internal static class Geomechanics
    {
        internal static IFace LargestSide(ModelInstance component)
        {
            var solid = component.Instance == null ? null : component.Solid;
            return solid == null || solid.Faces == null ? null
                : solid.Faces.Cast<IFace>().Where(f => f.CalcDFaceResult() == IDFace.Side).OrderByDescending(f => f.Area).FirstOrDefault();
        }

        internal static bool Overlap(ModelInstance a, ModelInstance b, double toleranceFeet)
        {
            return ComponentKit.Touch(a, b, toleranceFeet * 304.8);
        }
    }

    /// <summary>
    /// Overlaps of components and of their surfaces (tolerances in feet).
    /// </summary>
    public static class GeomechanicsUtilities
    {
        /// <summary>How long (feet) two centre lines must run together for a wall to be deducted.</summary>
        public const double DefaultIntersectionLengthToDeductWall = 0.1;

        public const double DefaultTollerance = 0.001;

        /// <summary>The outer walls' category.</summary>
        public static readonly string DefaultOuterWallCategoryOfFloorDeduct = ((int)ComponentType.Qiang).ToString();

        /// <summary>The components of the list the instance overlaps.</summary>
        public static List<ModelInstance> FindOverlappedModelInstances(ModelInstance instance, IList<ModelInstance> candidates, double tolerance)
        {
            return candidates.Where(c => c.Id != instance.Id && Geomechanics.Overlap(instance, c, tolerance)).ToList();
        }

        /// <summary>The surfaces of the components meeting the instance whose type name has the code.</summary>
        public static IList<ModelSurface> GetOverlappedModelSurface(ModelInstance instance, string code, double tolerance)
        {
            return CurrentModel.GetIntersectComponents(instance)
                .Where(c => c.ComponentDef != null && c.ComponentDef.Name != null && c.ComponentDef.Name.Contains(code))
                .Select(c => new ModelSurface(c, Geomechanics.LargestSide(c))).Where(s => s.Face != null).ToList();
        }

        /// <summary>The surfaces among those meeting the instance that touch the given one, with their component.</summary>
        public static IDictionary<ModelSurface, ModelInstance> GetIntersectedModelSurfaceOfType(ModelInstance instance, ModelSurface surface, string code, double tolerance)
        {
            var owner = surface == null ? null : surface.Component as ModelInstance;
            return GetOverlappedModelSurface(instance, code, tolerance)
                .Where(s => owner != null && Geomechanics.Overlap((ModelInstance)s.Component, owner, tolerance))
                .ToDictionary(s => s, s => (ModelInstance)s.Component);
        }
    }

    /// <summary>
    /// Relations of centre lines.
    /// </summary>
    public static class GeomechanicsCalculator
    {
        /// <summary>
        /// Where the two curves meet: the piece they run together along (a Line), or null when they
        /// do not meet within the tolerance (feet).
        /// </summary>
        public static Curve TwoCurvesIntersectOrNot(ICurve first, ICurve second, double tolerance)
        {
            if (first == null || second == null)
            {
                return null;
            }
            var close = first.Tessellate().Where(p => second.Distance(p) <= tolerance).ToList();
            return close.Count == 0 ? null : new Line(first);
        }

        /// <summary>The length (feet) of the first curve that lies on the second.</summary>
        public static double GetLengthInvolved(ICurve first, ICurve second)
        {
            if (first == null || second == null)
            {
                return 0.0;
            }
            var points = first.Tessellate();
            var length = 0.0;
            for (var k = 1; k < points.Count; k++)
            {
                if (second.Distance(points[k - 1]) < GeomechanicsUtilities.DefaultTollerance
                    && second.Distance(points[k]) < GeomechanicsUtilities.DefaultTollerance)
                {
                    length += points[k].DistanceTo(points[k - 1]);
                }
            }
            return length;
        }
    }

    public static class NumberExtensions
    {
        /// <summary>Whether the two numbers are the same (within 1e-9).</summary>
        public static bool HasSameValueWith(this double value, double other)
        {
            return Math.Abs(value - other) < 1e-9;
        }

        /// <summary>Whether the two numbers are the same within the tolerance.</summary>
        public static bool HasSameValueWith(this double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The deduction every wall-face finish makes: the area of the faces prepared on the instance
        /// and of the listed components on it, taken off the result; returns the area taken.
        /// </summary>
        protected double SetCommonDeductionThings(ModelInstance instance, InterResult o, IList<ModelInstance> components = null)
        {
            var area = instance.DeductInstances.OfType<FaceInstance>().Sum(f => f.FaceArea)
                       + (components ?? new List<ModelInstance>()).Sum(c => GetDeductArea(instance, c));
            DeductionDicVal(ZhuangShiNum, area, o);
            return area;
        }

        /// <summary>Whether the inner component meets the instance (so it may be deducted).</summary>
        protected bool CheckPrerequisite(ModelInstance instance, ModelInstance inner)
        {
            return ComponentKit.Touch(instance, inner, 0.0);
        }

        /// <summary>The centre lines of the openings in the instance, as one group.</summary>
        protected ComponentCurves GetOpeningCentralLines(ModelInstance instance)
        {
            var lines = CurrentModel.GetIntersectComponents(instance).Where(c => LandScope.IsOpening(c.ComponentType))
                .Select(c => c.LocationCurve ?? OpeningLine(c)).Where(c => c != null).ToList();
            return new ComponentCurves(lines);
        }

        private static ICurve OpeningLine(ModelInstance opening)
        {
            return null;
        }
    }

    /// <summary>Curves found, as one group (none when empty).</summary>
    public class ComponentCurves
    {
        private readonly IList<ICurve> _curves;

        public ComponentCurves(IList<ICurve> curves)
        {
            _curves = curves;
        }

        public int Count
        {
            get { return _curves.Count; }
        }

        public IList<IList<ICurve>> Values
        {
            get { return new List<IList<ICurve>> { _curves }; }
        }
    }
}
