using System;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.EXT
{
    /// <summary>
    /// The vertical (Z) direction, along which a face is projected onto the horizontal plane.
    /// </summary>
    public class ZDirection
    {
        public XYZ Direction
        {
            get { return XYZ.BasisZ; }
        }
    }

    public static class FaceProjectionExtensions
    {
        private const double SquareFeetToSquareMeter = 0.3048 * 0.3048;

        /// <summary>
        /// The area of the face projected along the direction (m²): its area times the share of its
        /// normal along the direction.
        /// </summary>
        public static double GetProjectedArea(this IFace face, ZDirection direction)
        {
            var normal = FaceUtils.GetFaceCenterPointNormal(face);
            return normal == null ? 0.0 : face.Area * SquareFeetToSquareMeter * Math.Abs(normal.DotProduct(direction.Direction));
        }
    }
}
