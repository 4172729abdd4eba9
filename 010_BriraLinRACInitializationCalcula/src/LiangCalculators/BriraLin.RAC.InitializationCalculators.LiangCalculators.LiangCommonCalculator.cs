/*
 * Derives size values for a model instance from its element's bounding box corners and, where one
 * exists, its location curve. Most methods pass a delegate to the instance's DoWork and return the
 * number that delegate computes from the IElement. The length and width methods choose among the
 * X, Y and Z extents. That choice depends first on whether the element's id is in
 * ElementHost.WallTable, then on which horizontal extent is larger. The exported calculators in
 * this namespace derive from this class and pick one of these methods by index.
 */
namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    using System;
    using System.Linq;

    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Geometry;
    using BriraLin.RvtWrapper.Core.DB;

    public partial class LiangCommonCalculator : BaseCalculator
    {
        /// <summary>
        /// Returns the box diagonal, the straight distance between the max and min corners; corners
        /// differing by 3, 4 and 0 give 5.
        /// </summary>
        public double GetLiangL(ModelInstance c, bool e)
        {
            var getBoundingBoxMax = c.GetRacInternalElement().GetBoundingBoxMax();
            var getBoundingBoxMin = c.GetRacInternalElement().GetBoundingBoxMin();
            return getBoundingBoxMax.DistanceTo(getBoundingBoxMin);
        }

        /// <summary>
        /// X向外界最大长度
        /// </summary>
        public double GetLiangXl(ModelInstance c)
        {
            return c.DoWork(delegate (IElement e)
            {
                // Subtracting min from max gives the size along each axis, so this is the full X
                // extent of the box.
                var bbb = e.GetBoundingBoxMax() - e.GetBoundingBoxMin();
                return bbb.GetXLenth();
            });
        }

        /// <summary>
        /// 立柱中心
        /// </summary>
        public double GetLiangLzx(ModelInstance c)
        {
            return c.DoWork(delegate (IElement e)
            {
                var min = e.GetBoundingBoxMin();
                var max = e.GetBoundingBoxMax();

                // Averages the X values of the two corners, which is the box midpoint along X;
                // corners at 2 and 6 give 4.
                return ((min.GetXLenth() + max.GetXLenth()) / 2.0);
            });
        }

        /// <summary>
        /// 立柱长度
        /// </summary>
        public double GetLiangLxl(ModelInstance c)
        {
            return c.DoWork(delegate (IElement e)
            {
                var bbb = e.GetBoundingBoxMax() - e.GetBoundingBoxMin();

                // Wall-table elements take the vertical extent as their length, and this test runs
                // before any horizontal comparison.
                if (ElementHost.WallTable.Contains(e.GetElementId().IntegerValue))
                {
                    return bbb.GetZLenth();
                }
                else if ((bbb.GetYLenth()) < (bbb.GetXLenth() + 1.0E-07))
                {
                    // Reached when Y is not longer than X. The 1e-7 tolerance sends equal extents
                    // here too, so X 4000 with Y 200 lands here. In this case the location curve's
                    // end-to-end distance is preferred over the box.
                    var locationCurve = e.CurveOfLocation();

                    if (locationCurve != null)
                    {
                        var start = locationCurve.GetEndPoint(0);
                        var end = locationCurve.GetEndPoint(1);
                        return start.DistanceTo(end);
                    }
                    else
                    {
                        // Without a location curve the length falls back to the full box diagonal,
                        // which also includes the Y and Z extents.
                        var getBoundingBoxMax = e.GetBoundingBoxMax();
                        var getBoundingBoxMin = e.GetBoundingBoxMin();
                        return getBoundingBoxMax.DistanceTo(getBoundingBoxMin);

                    }
                }
                else
                {
                    // Y is longer than X by more than the tolerance, so the Y extent is the
                    // length.
                    return bbb.GetYLenth();
                }
            });
        }

        /// <summary>
        /// 立柱宽度
        /// </summary>
        public double GetLiangBd(ModelInstance c)
        {
            return c.DoWork(delegate (IElement e)
            {
                var bbb = e.GetBoundingBoxMax() - e.GetBoundingBoxMin();

                if (ElementHost.WallTable.Contains(e.GetElementId().IntegerValue))
                {
                    // Wall-table elements use the X extent, the same rule order as the length
                    // method.
                    return bbb.GetXLenth();
                }
                else if (bbb.GetYLenth() < (bbb.GetXLenth() + 1.0E-07))
                {
                    // Running along X: the width is across it.
                    return bbb.GetYLenth();
                }
                else if (bbb.GetXLenth() < (bbb.GetYLenth() + 1.0E-07))
                {
                    return bbb.GetXLenth();
                }
                else
                {
                    return bbb.GetXLenth();
                }
            });
        }

        public double GetLiangXldg(ModelInstance c)
        {
            return c.DoWork(delegate (IElement e)
            {
                return FlangeHeight.CalculateFlangeHeight(e);
            });
        }

        public double GetLiangXj(ModelInstance c)
        {
            return 150.0;
        }

        public double GetLiangPd(ModelInstance c)
        {
            return c.DoWork(delegate (IElement e)
            {
                return e.GetHeight();
            });
        }

        /// <summary>
        /// 实体底部到坡顶底面的垂直距离
        /// </summary>
        public double GetLiangPbh(CalculatorOptions c)
        {
            return 10;
        }

        private double css(ISolid solid, IPlane plane)
        {
            return 5000;
        }
    }
}
