/*
 * Turns a single face into a solid by passing it as a one-element array to FaceUtils.FaceToSolid.
 */
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// 面的几何操作。
    /// </summary>
    public static class FaceExtensions
    {
        /// <summary>
        /// 面沿其法线向外拉伸 thickness（英尺）得到的实体。
        /// </summary>
        public static ISolid ExtrudeAlongNormal(this IFace face, double thickness)
        {
            // The thickness goes through unconverted, so a caller holding millimetres must convert
            // to feet first.
            return FaceUtils.FaceToSolid(new[] { face }, thickness);
        }
    }
}
