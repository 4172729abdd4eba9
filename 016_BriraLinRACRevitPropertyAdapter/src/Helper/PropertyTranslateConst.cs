using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The codes under which the adapters name the properties they read.
    /// </summary>
    public static class PropertyTranslateConst
    {
        /// <summary>
        /// Properties of a component laid along a wall (a coping).
        /// </summary>
        public static class LineEmbededComponentProp
        {
            /// <summary>底高度</summary>
            public const string DGD = "DGD";

            /// <summary>顶高度</summary>
            public const string PGD = "PGD";

            /// <summary>建模轮廓</summary>
            public const string JMXZ = "JMXZ";

            /// <summary>配模线</summary>
            public const string PMXZ = "PMXZ";
        }

        /// <summary>
        /// Properties of a component drawn as a line over an opening (a lintel).
        /// </summary>
        public static class LinedrawingComponentProp
        {
            /// <summary>底面线</summary>
            public const string B = "B";

            /// <summary>长</summary>
            public const string H = "H";

            /// <summary>底高度</summary>
            public const string DGD = "DGD";

            /// <summary>顶标高</summary>
            public const string PBG = "PBG";

            /// <summary>构件类</summary>
            public const string GJL = "GJL";

            /// <summary>是否切割</summary>
            public const string SHXQ = "SHXQ";
        }

        /// <summary>The yes/no answers of door, window and lintel properties.</summary>
        public static class WindowAndDoorComponentPropItem
        {
            public const string YES = "是";

            public const string NO = "否";
        }

        /// <summary>The names of component classes.</summary>
        public static class ComponentTypeNameConst
        {
            public const string LINTEL = "过梁";
        }
    }

    /// <summary>
    /// The heights of a coping on a wall top: its bottom and top above its level, in millimetres.
    /// </summary>
    public class WallTopProfileInfo
    {
        public double BottomHeight { get; set; }

        public double TopHeight { get; set; }

        /// <summary>The shape of the coping's section (its smallest upright end face).</summary>
        public ShapeType Shape { get; set; }

        /// <summary>The coping as laid out on the wall: its plan outline (the largest up-facing face).</summary>
        public WallTopProfileInfo ExtrudedShape { get; set; }
    }

    public static class WallTopProfileInfoExtensions
    {
        /// <summary>The profile's shape as the number a property holds (a ShapeType value).</summary>
        public static double ToGeometryShape(this WallTopProfileInfo profile)
        {
            return (double)profile.Shape;
        }

        /// <summary>
        /// The shape of a face's outer outline: Circle for one closed arc, Rectangle for four straight
        /// sides at right angles, Arc when an arc is among its sides, Others otherwise.
        /// </summary>
        public static ShapeType ShapeOf(IFace face)
        {
            ICurveLoop loop = face == null ? null : face.GetEdgesAsCurveLoops().FirstOrDefault();
            List<ICurve> curves = loop == null ? new List<ICurve>() : loop.ToList();
            if (curves.Count == 1 && curves[0] is IArc)
            {
                return ShapeType.Circle;
            }
            if (curves.Any(c => c is IArc))
            {
                return ShapeType.Arc;
            }
            List<ILine> lines = curves.OfType<ILine>().ToList();
            if (lines.Count == 4 && curves.Count == 4
                && Enumerable.Range(0, 4).All(i => Math.Abs(lines[i].Direction.DotProduct(lines[(i + 1) % 4].Direction)) < 1e-6))
            {
                return ShapeType.Rectangle;
            }
            return ShapeType.Others;
        }
    }

    public abstract partial class BasePropAdapter
    {
        /// <summary>
        /// The heights of the coping the element is, from its bounding box; null when it has none.
        /// </summary>
        protected WallTopProfileInfo WallTopProfile(IElement f)
        {
            TranslateProperty bottom = GetLdg(f);
            IBoundingBoxXYZ box = f.get_BoundingBox(null);
            if (bottom == null || box == null)
            {
                return null;
            }
            List<IPlanarFace> faces = Solids(f).SelectMany(s => s.Faces).OfType<IPlanarFace>().ToList();
            IPlanarFace end = faces.Where(face => Math.Abs(face.Normal.Z) < 1e-6).OrderBy(face => face.Area).FirstOrDefault();
            IPlanarFace plan = faces.Where(face => face.Normal.Z > 1e-6).OrderByDescending(face => face.Area).FirstOrDefault();
            WallTopProfileInfo info = new WallTopProfileInfo { BottomHeight = bottom.Value, TopHeight = bottom.Value + (box.Max.Z - box.Min.Z) * MillimetresPerFoot, Shape = WallTopProfileInfoExtensions.ShapeOf(end) };
            info.ExtrudedShape = new WallTopProfileInfo { BottomHeight = info.BottomHeight, TopHeight = info.TopHeight, Shape = WallTopProfileInfoExtensions.ShapeOf(plan) };
            return info;
        }
    }
}
