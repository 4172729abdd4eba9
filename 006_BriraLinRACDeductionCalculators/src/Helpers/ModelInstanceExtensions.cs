using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Quantity;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The measures and relations the deduction calculators take of a model instance.
    /// </summary>
    public static class ModelInstanceExtensions
    {
        /// <summary>
        /// The instance's quantity of the given kind, from its solid, in mm: length and width the
        /// longer and shorter plan side of its bounding box, height its vertical extent, area its plan
        /// area, side area the perimeter times the height, volume the solid's volume.
        /// </summary>
        public static double CalculateQuantity(this ModelInstance instance, QuantityType type)
        {
            var solid = instance == null || instance.Instance == null ? null : instance.Solid;
            var box = solid == null ? null : solid.GetBoundingBox();
            if (box == null)
            {
                return 0.0;
            }
            const double mm = GeometryUtils.Feet2MilliMeter;
            var dx = (box.Max.X - box.Min.X) * mm;
            var dy = (box.Max.Y - box.Min.Y) * mm;
            var dz = (box.Max.Z - box.Min.Z) * mm;
            switch (type)
            {
                case QuantityType.Length:
                    return Math.Max(dx, dy);
                case QuantityType.Width:
                    return Math.Min(dx, dy);
                case QuantityType.Height:
                    return dz;
                case QuantityType.Area:
                    return dx * dy;
                case QuantityType.SideArea:
                    return 2.0 * (dx + dy) * dz;
                case QuantityType.Volume:
                    return solid.Volume * mm * mm * mm;
                default:
                    return 0.0;
            }
        }
    }
}
