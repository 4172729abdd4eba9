/*
 * Decides whether a slab is flat. IsFlat caches the combined result of two checks: tilted top or
 * bottom faces, and any non-planar face on the original solid.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.BanGeometries
{
    /// <summary>
    /// 板的平整判断：平板的顶面和底面都水平；斜板有倾斜的顶面或底面。
    /// </summary>
    public partial class BaseBanGeometry
    {
        /// <summary>
        /// 是否平板：顶面和底面都是水平的平面（the answer is kept once known）。
        /// </summary>
        public bool IsFlat
        {
            // The result is computed on the first read only, so later changes to the faces are not
            // reflected.
            get { return _isFlat ?? (bool)(_isFlat = !HasBankedFace() && !HasNonplanarFace()); }
        }

        /// <summary>
        /// 是否有倾斜的顶面或底面（法线既不竖直也不水平）。
        /// </summary>
        public bool HasBankedFace()
        {
            return TopFaces.Concat(BottomFaces).Any(face =>
            {
                var normal = FaceUtils.GetFaceCenterPointNormal(face);
                // A face counts as tilted when the absolute Z of its centre normal is off 1 by
                // more than the tolerance. Faces that return no normal are skipped.
                return normal != null && Math.Abs(Math.Abs(normal.Z) - 1.0) > GeometryUtils.AngleTolerance;
            });
        }

        /// <summary>
        /// 是否有非平面的面。
        /// </summary>
        public bool HasNonplanarFace()
        {
            var solid = GetOriginalSolid();
            return solid != null && solid.Faces.Any(face => !(face is IPlanarFace));
        }
    }
}
