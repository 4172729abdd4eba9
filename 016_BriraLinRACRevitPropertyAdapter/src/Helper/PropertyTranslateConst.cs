using BriraLin.RAC.Core.DB.Property;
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
            return new WallTopProfileInfo { BottomHeight = bottom.Value, TopHeight = bottom.Value + (box.Max.Z - box.Min.Z) * MillimetresPerFoot };
        }
    }
}
