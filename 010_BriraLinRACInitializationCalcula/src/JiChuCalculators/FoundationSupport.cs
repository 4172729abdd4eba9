using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// The names of the pit values (each name is its code).
    /// </summary>
    public static class C
    {
        public const string q = "q";
        public const string H = "H";
        public const string HS = "HS";
        public const string b = "b";
        public const string DJ = "DJ";
        public const string S = "S";
        public const string S1 = "S1";
        public const string S2 = "S2";
        public const string Xfb = "Xfb";
        public const string Ywd = "Ywd";
        public const string Jrb = "Jrb";
        public const string Jtb = "Jtb";
        public const string Bhb = "Bhb";
        public const string Pmb = "Pmb";
        public const string Pm = "Pm";
        public const string Ddj = "Ddj";
        public const string Ddx = "Ddx";
        public const string L = "L";
        public const string L1 = "L1";
        public const string n = "n";
    }

    /// <summary>
    /// A result that is a number.
    /// </summary>
    public class DoubleResult : InterResult
    {
        public DoubleResult(double value)
            : base(value)
        {
        }
    }

    /// <summary>
    /// The main solid of a pile, relative to where it stands (mm).
    /// </summary>
    public class SolidInfo
    {
        public XYZ solidMin { get; set; }
        public XYZ solidMax { get; set; }
    }

    /// <summary>
    /// The area a pile is laid out in: whether its element gives a layout height (布置高度) and how
    /// high, and the room to the walls on its left (negative) and right (mm).
    /// </summary>
    public class ThreePanel
    {
        public bool HasLayout { get; set; }
        public double LayoutHeight { get; set; }
        public double LeftSpace { get; set; }
        public double RightSpace { get; set; }
    }

    /// <summary>
    /// The pit a pile's parent is, and whether a pile of given sizes fits in it (in plan within it,
    /// and no deeper than it); the elements of the pit's members.
    /// </summary>
    public class PitProductInfo
    {
        private readonly ProductTree _pit;

        public PitProductInfo(ProductTree pit)
        {
            _pit = pit;
        }

        protected IBoundingBoxXYZ PitBox
        {
            get { return _pit == null || _pit.Instance == null || _pit.Instance.Instance == null ? null : _pit.Instance.Instance.get_BoundingBox(null); }
        }

        public bool SizeOverlap(double depth, double length, double width, out List<IElement> children)
        {
            children = new List<IElement>();
            var domain = _pit == null || _pit.Instance == null || _pit.Instance.ChildrenIds == null ? null : _pit.Instance.GetDomain();
            if (domain != null)
            {
                children.AddRange(_pit.Instance.ChildrenIds.Select(domain.GetComponentInstance).Where(i => i != null && i.Instance != null).Select(i => i.Instance));
            }
            return Fits(depth, length, width);
        }

        protected bool Fits(double depth, double length, double width)
        {
            var box = PitBox;
            if (box == null)
            {
                return false;
            }
            var pitLength = (box.Max.X - box.Min.X) * 304.8;
            var pitWidth = (box.Max.Y - box.Min.Y) * 304.8;
            var pitDepth = (box.Max.Z - box.Min.Z) * 304.8;
            return pitLength >= length && pitWidth >= width && depth <= pitDepth;
        }
    }

    /// <summary>
    /// The pit a pile's parent is: whether a pile fits in it, and whether it is at least as deep as
    /// the pile is high.
    /// </summary>
    public class ProductInfo : PitProductInfo
    {
        private double _height;

        public ProductInfo(ProductTree pit)
            : base(pit)
        {
        }

        public bool Overlap(double height, double length, double width)
        {
            _height = height;
            return Fits(height, length, width);
        }

        public bool HeightOverlap
        {
            get
            {
                var box = PitBox;
                return box != null && (box.Max.Z - box.Min.Z) * 304.8 >= _height;
            }
        }
    }

    /// <summary>
    /// A pit's top: its perimeter and area (the geometry's top edge loop and top face), and the face.
    /// </summary>
    public class KengJiAkGeometry
    {
        private readonly IKengJiGeometry _geometry;

        public KengJiAkGeometry(IKengJiGeometry geometry)
        {
            _geometry = geometry;
        }

        public double GetTopPerimeter()
        {
            var loop = _geometry == null ? null : _geometry.TopOutsideEdgeLoop;
            return loop == null ? 0.0 : loop.Cast<IEdge>().Sum(e => e.ApproximateLength);
        }

        public double GetTopArea()
        {
            return _geometry == null || _geometry.TopMostFace == null ? 0.0 : _geometry.TopMostFace.Area;
        }

        public KengJiTopFace GetTopFaceGeometry()
        {
            return new KengJiTopFace(_geometry == null ? null : _geometry.TopMostFace);
        }
    }

    public class KengJiTopFace
    {
        private readonly IFace _face;

        public KengJiTopFace(IFace face)
        {
            _face = face;
        }

        /// <summary>
        /// A point of the face (its lowest corner); the origin without a face.
        /// </summary>
        public XYZ GetPosition()
        {
            return _face == null ? XYZ.Zero : _face.Evaluate(_face.GetBoundingBox().Min);
        }
    }
}

namespace BriraLin.RAC.InitializationCalculators
{
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.InitializationCalculators.JiChuCalculators;

    /// <summary>
    /// The pit geometry of the component calculated.
    /// </summary>
    public static class FoundationOptionsExtensions
    {
        public static KengJiAkGeometry KengJiAkGeometry(this CalculatorOptions c)
        {
            var manager = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Calculate.Geometry.IGeometryManager>();
            return new KengJiAkGeometry(manager.GetGeometry(c.CurrentInstance) as IKengJiGeometry);
        }

        /// <summary>
        /// The height of a solid's box.
        /// </summary>
        public static double Height(this ISolid solid)
        {
            var box = solid.GetBoundingBox();
            return box == null ? 0.0 : box.Max.Z - box.Min.Z;
        }
    }

    /// <summary>
    /// What the foundation calculators share: a value set on the component (its result under a code,
    /// a number where the text is one), a success, the pile's main solid, its layout area, the height
    /// of its family and its room to the nearest wall (mm).
    /// </summary>
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// Sets the component's value under a code (the bounds given after it are not kept).
        /// </summary>
        protected void SetValue(CalculatorOptions c, string code, string value, params string[] bounds)
        {
            var status = c.CurrentInstance == null ? null : c.CurrentInstance.AnalysisStatus;
            if (status == null)
            {
                return;
            }
            double number;
            status.SetResult(code, double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                ? new InterResult(code, number)
                : new InterResult(code, value));
        }

        protected static InterResult CalculateSuccessReslut()
        {
            return new InterResult { IsSucceed = true };
        }

        protected SolidInfo GetAjMainSolidInfo(CalculatorOptions c)
        {
            EnsureComposed();
            var element = c.CurrentInstance == null ? null : c.CurrentInstance.Instance;
            var solid = GetComponentSolid(c.CurrentInstance);
            var box = solid == null ? null : solid.GetBoundingBox();
            if (box == null)
            {
                return new SolidInfo { solidMin = XYZ.Zero, solidMax = XYZ.Zero };
            }
            var location = element == null ? null : element.Location as ILocationPoint;
            var origin = location == null ? (box.Min + box.Max) / 2.0 : location.Point;
            return new SolidInfo { solidMin = (box.Min - origin) * 304.8, solidMax = (box.Max - origin) * 304.8 };
        }

        protected ThreePanel GetLayoutAreaData(IElement host)
        {
            var layout = host == null ? null : host.LookupParameter("布置高度");
            var left = host == null ? 0.0 : DistanceToWall(host, -1);
            var right = host == null ? 0.0 : DistanceToWall(host, 1);
            return new ThreePanel
            {
                HasLayout = layout != null && layout.AsDouble() > 0.0,
                LayoutHeight = layout == null ? 0.0 : layout.AsDouble() * 304.8,
                LeftSpace = -left,
                RightSpace = right,
            };
        }

        /// <summary>
        /// The height of a family type (its 高度 or h parameter), mm; 0 without one.
        /// </summary>
        protected double GetHeight(FamilyInfo family)
        {
            var symbol = family == null ? null : family.Symbol;
            var parameter = symbol == null ? null : symbol.LookupParameter("高度") ?? symbol.LookupParameter("h");
            return parameter == null ? 0.0 : parameter.AsDouble() * 304.8;
        }

        /// <summary>
        /// The room from the component to the nearest wall on either side along X, mm.
        /// </summary>
        protected double GetDisToWall(CalculatorOptions c)
        {
            var element = c.CurrentInstance == null ? null : c.CurrentInstance.Instance;
            return element == null ? 0.0 : Math.Min(DistanceToWall(element, -1), DistanceToWall(element, 1));
        }

        /// <summary>
        /// The room along X (direction -1 or 1) from the element's box to the nearest wall's box that
        /// overlaps it in Y, mm; 0 where no wall is there.
        /// </summary>
        private double DistanceToWall(IElement element, int direction)
        {
            var box = element.get_BoundingBox(null);
            var walls = RevitModel == null ? null : RevitModel.ModelComponentManager.GetComponentInstances(BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qiang);
            if (box == null || walls == null)
            {
                return 0.0;
            }
            var distances = walls.Where(w => w.Instance != null).Select(w => w.Instance.get_BoundingBox(null))
                .Where(w => w != null && w.Min.Y <= box.Max.Y && w.Max.Y >= box.Min.Y)
                .Select(w => direction > 0 ? w.Min.X - box.Max.X : box.Min.X - w.Max.X)
                .Where(d => d >= 0.0).ToList();
            return distances.Count == 0 ? 0.0 : distances.Min() * 304.8;
        }
    }
}
