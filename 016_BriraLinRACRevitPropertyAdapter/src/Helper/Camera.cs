using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The vertical extent of an element as the lintel adapters read it: its bottom and top above
    /// its level, in millimetres, from its bounding box.
    /// </summary>
    public class Camera
    {
        private const double MillimetresPerFoot = 304.8;

        public double Bottom { get; private set; }

        public double Top { get; private set; }

        /// <summary>The element's extent; null when the element has no bounding box.</summary>
        public static Camera Of(IElement f)
        {
            IBoundingBoxXYZ box = f == null ? null : f.get_BoundingBox(null);
            if (box == null)
            {
                return null;
            }
            ILevel level = f.LevelId == null || f.Document == null ? null : f.Document.GetElement(f.LevelId) as ILevel;
            double levelZ = level == null ? 0 : level.Elevation;
            return new Camera { Bottom = (box.Min.Z - levelZ) * MillimetresPerFoot, Top = (box.Max.Z - levelZ) * MillimetresPerFoot };
        }
    }
}
