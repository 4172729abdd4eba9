using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// The family instances of a component (its element and the element's sub-components), as the
    /// door and window calculators read them; GetFamilyInstanceCollection gives none (null) for a
    /// component whose element is no family instance.
    /// </summary>
    public class FamilyInstanceSet : List<IFamilyInstance>
    {
        public FamilyInstanceSet(IEnumerable<IFamilyInstance> instances)
            : base(instances)
        {
        }

        public IEnumerable<FamilyInstanceItem> GetInstance()
        {
            return this.Select(i => new FamilyInstanceItem(i));
        }

        /// <summary>
        /// The faces of all the instances.
        /// </summary>
        public IEnumerable<MarkFace> GetFace()
        {
            return this.SelectMany(i => i.GetFace());
        }

        public FamilyInstanceItem GetOne()
        {
            return Count == 0 ? null : new FamilyInstanceItem(this[0]);
        }
    }

    /// <summary>
    /// One family instance of a door or window: the instances it stands for (one), the face it is
    /// marked on (its largest), its thickness (the depth of its box across its facing), its faces,
    /// width and height.
    /// </summary>
    public class FamilyInstanceItem
    {
        public FamilyInstanceItem(IFamilyInstance instance)
        {
            Instance = instance;
        }

        public IFamilyInstance Instance { get; private set; }

        public int SymbolicRepCount
        {
            get { return 1; }
        }

        public MarkFace StMarkFace
        {
            get { return GetFace().OrderByDescending(f => f.StArea).FirstOrDefault() ?? new MarkFace(null, string.Empty); }
        }

        public double Width
        {
            get
            {
                var box = Instance.get_BoundingBox(null);
                var facing = Instance.FacingOrientation;
                if (box == null || facing == null)
                {
                    return 0.0;
                }
                var extent = box.Max - box.Min;
                return Math.Abs(extent.X * facing.X) + Math.Abs(extent.Y * facing.Y);
            }
        }

        public List<MarkFace> GetFace()
        {
            return Instance.GetFace();
        }

        public double GetWidthValue()
        {
            return Instance.GetWidthValue();
        }

        public double GetHeightValue()
        {
            return Instance.GetHeightValue();
        }

        public string GetName()
        {
            return Instance.GetName();
        }
    }

    /// <summary>
    /// A face of a door or window (internal units): "外墙" where it lies in a side of its host
    /// wall (facing across the wall), "嵌入面" (special) where it is embedded in the wall.
    /// </summary>
    public class MarkFace
    {
        public MarkFace(IFace face, string faceName)
        {
            Face = face;
            FaceName = faceName;
            IsSpecialFace = faceName == "嵌入面";
        }

        public IFace Face { get; private set; }

        public string FaceName { get; private set; }

        public bool? IsSpecialFace { get; private set; }

        public double StArea
        {
            get { return Face == null ? 0.0 : Face.Area; }
        }
    }

    /// <summary>
    /// Door and window measures of a family instance (internal units): its symbol's 宽度 and 高度,
    /// its faces, its name and the instances it stands for.
    /// </summary>
    public static class FamilyInstanceExtensions
    {
        public static double GetWidthValue(this IFamilyInstance instance)
        {
            return GetSymbolValue(instance, "宽度");
        }

        public static double GetHeightValue(this IFamilyInstance instance)
        {
            return GetSymbolValue(instance, "高度");
        }

        public static string GetName(this IFamilyInstance instance)
        {
            return instance.Name;
        }

        public static int SymbolicRepCount(this IFamilyInstance instance)
        {
            return 1;
        }

        public static List<MarkFace> GetFace(this IFamilyInstance instance)
        {
            var facing = instance.FacingOrientation;
            var faces = new List<MarkFace>();
            foreach (var solid in BriraLin.RAC.Geometry.GeometryUtils.GetSolids(instance))
            {
                foreach (IFace face in solid.Faces)
                {
                    var normal = face.ComputeNormal(face.GetBoundingBox().Min);
                    var acrossWall = facing != null && normal != null && Math.Abs(Math.Abs(normal.DotProduct(facing)) - 1.0) < 1e-6;
                    faces.Add(new MarkFace(face, acrossWall ? "外墙" : "嵌入面"));
                }
            }
            return faces;
        }

        private static double GetSymbolValue(IFamilyInstance instance, string name)
        {
            var parameter = instance.LookupParameter(name) ?? (instance.Symbol == null ? null : instance.Symbol.LookupParameter(name));
            return parameter == null ? 0.0 : parameter.AsDouble();
        }
    }

    /// <summary>
    /// The measures of a lintel a lintel calculator writes into its fields (m, m², m³).
    /// </summary>
    public enum CalType
    {
        Height,
        DL,
        HQL,
        PBH,
        VPBH,
    }

    /// <summary>
    /// The rebar a lintel calculation gives besides its value.
    /// </summary>
    public interface IRebarInfo
    {
    }

    /// <summary>
    /// Line helpers of the door and window faces.
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// The line between two points; null when they coincide.
        /// </summary>
        public static ILine TryCreateLine(XYZ start, XYZ end)
        {
            if (start.IsAlmostEqualTo(end))
            {
                return null;
            }
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            return creation.NewLineBound(start, end);
        }

        public static ICurve ToCureve(this ILine line)
        {
            return line;
        }
    }

    /// <summary>
    /// The curves of an edge loop of a face.
    /// </summary>
    public static class FaceLoopExtensions
    {
        /// <summary>
        /// The box of a face in model space (from the points of its edges).
        /// </summary>
        public static IBoundingBoxXYZ GetModelBoundingBox(this IFace face)
        {
            var points = face.GetEdgesAsCurveLoops().SelectMany(l => l).SelectMany(c => c.Tessellate()).ToList();
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            var box = creation.NewBoundingBoxXYZ();
            if (points.Count > 0)
            {
                box.Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
                box.Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
            }
            return box;
        }

        public static IList<ICurve> GetEdgeAsCurveLoops(this IFace face, int loop)
        {
            var loops = face.GetEdgesAsCurveLoops();
            return loop < loops.Count ? loops[loop].ToList() : new List<ICurve>();
        }
    }
}
