using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// The boxes the engine hands a calculator for one instance: the outlines of the instance and of
    /// the solids that control it, and the boxes that filter the faces the calculator looks at.
    /// </summary>
    public class CalculatorSettings
    {
        public IList<RangeBox> IntersectionForControlSolidOutlines { get; set; }

        public IList<RangeBox> FilterRangeBoxes { get; set; }
    }

    /// <summary>
    /// An axis-aligned box given by its extent along X, Y and Z.
    /// </summary>
    public class RangeBox
    {
        public RangeBox(Range xExtend, Range yExtend, Range zExtend)
        {
            XExtend = xExtend;
            YExtend = yExtend;
            ZExtend = zExtend;
        }

        public Range XExtend { get; private set; }

        public Range YExtend { get; private set; }

        public Range ZExtend { get; private set; }

        public void SetRangeYExtend(Range yExtend)
        {
            YExtend = yExtend;
        }

        /// <summary>
        /// The box between the corners of a bounding box; null for none.
        /// </summary>
        public static RangeBox FromBoundingBox(IBoundingBoxXYZ box)
        {
            if (box == null || box.Min == null || box.Max == null)
            {
                return null;
            }
            return new RangeBox(
                new Range { MinValue = box.Min.X, MaxValue = box.Max.X },
                new Range { MinValue = box.Min.Y, MaxValue = box.Max.Y },
                new Range { MinValue = box.Min.Z, MaxValue = box.Max.Z });
        }
    }

    /// <summary>
    /// A closed interval of one coordinate.
    /// </summary>
    public class Range
    {
        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        /// <summary>
        /// The interval shifted by offset.
        /// </summary>
        public Range Move(double offset)
        {
            return new Range { MinValue = MinValue + offset, MaxValue = MaxValue + offset };
        }
    }
}
