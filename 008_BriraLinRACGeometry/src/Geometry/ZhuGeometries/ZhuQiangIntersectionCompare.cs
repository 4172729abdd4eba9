/*
 * Sorts IZhuQiangIntersection items first by their BulgeMetopeMode value, with lower enum values
 * first. Items with the same mode are then ordered either by Qiang.Id alone or by the sum of their
 * distances to the left and right sides. Sums within 1e-07 of each other count as equal and fall
 * back to Qiang.Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.Framework;
using BriraLin.Framework.Utils;

namespace BriraLin.RAC.Geometry.Geometry.ZhuGeometries
{
    internal class ZhuQiangIntersectionCompare : IComparer<IZhuQiangIntersection>
    {
        #region IComparer¼Ì³Ð

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(IZhuQiangIntersection intersection0, IZhuQiangIntersection intersection1)
        {
            // Modes are compared by their underlying enum values, so a different mode decides the
            // order before any distance or id is looked at.
            if (intersection0.BulgeMetopeMode != intersection1.BulgeMetopeMode)
            {
                if (intersection0.BulgeMetopeMode < intersection1.BulgeMetopeMode)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (intersection0.BulgeMetopeMode == BulgeMetopeMode.NoSideBulged)
            {
                // Columns within both wall faces skip the width test and are ordered by wall id alone.
                return intersection0.Qiang.Id.CompareTo(intersection1.Qiang.Id);
            }
            else
            {
                // For example, 0.2 + 0.3 = 0.5 and 0.4 + 0.1 = 0.5 are equal within 1e-07, so
                // Qiang.Id decides, while 0.5 against 0.6 returns -1.
                double distance0 = intersection0.DistanceToLeftSide + intersection0.DistanceToRightSide;
                double distance1 = intersection1.DistanceToLeftSide + intersection1.DistanceToRightSide;

                if (distance0.IsSmaller(distance1, 1e-07))
                {
                    return -1;
                }
                else if (distance0.IsGreater(distance1, 1e-07))
                {
                    return 1;
                }
                else
                {
                    // Equal sums fall back to Qiang.Id, which gives a fixed order between items
                    // whose sums match.
                    return intersection0.Qiang.Id.CompareTo(intersection1.Qiang.Id);
                }
            }
        }
        #endregion
    }
}
