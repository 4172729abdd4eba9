using System;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The section of a long element (a waistline): the axis it runs along, its end face across that
    /// axis, and the shape of that face.
    /// </summary>
    public static class SectionFaceExtensions
    {
        /// <summary>The horizontal axis along which the element's bounding box is longest (X without a box).</summary>
        public static XYZ GetLongestDirection(this IElement f)
        {
            IBoundingBoxXYZ box = f.get_BoundingBox(null);
            return box != null && box.Max.Y - box.Min.Y > box.Max.X - box.Min.X ? new XYZ(0, 1, 0) : new XYZ(1, 0, 0);
        }

        /// <summary>The element's plane face across the direction (its normal along it); null when it has none.</summary>
        public static IFace GetSectionFace(this IElement f, XYZ direction)
        {
            return BasePropAdapter.Solids(f).SelectMany(s => s.Faces).OfType<IPlanarFace>()
                .FirstOrDefault(face => Math.Abs(Math.Abs(face.Normal.DotProduct(direction)) - 1) < 1e-6);
        }

        /// <summary>
        /// The face's shape: as WallTopProfileInfoExtensions.ShapeOf, except that an outline of six
        /// straight sides is an LFace and one of eight a UFace.
        /// </summary>
        public static ShapeType GetFaceShape(this IFace face)
        {
            ShapeType shape = WallTopProfileInfoExtensions.ShapeOf(face);
            if (shape != ShapeType.Others)
            {
                return shape;
            }
            ICurveLoop loop = face == null ? null : face.GetEdgesAsCurveLoops().FirstOrDefault();
            int sides = loop == null || loop.Any(c => !(c is ILine)) ? 0 : loop.Count();
            return sides == 6 ? ShapeType.LFace : sides == 8 ? ShapeType.UFace : ShapeType.Others;
        }
    }
}
