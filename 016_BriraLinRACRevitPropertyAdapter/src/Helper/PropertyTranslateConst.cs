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
