/*
 * Provides the geometry code with a service that builds bound lines through the wrapper's creation
 * application and joins curve lists into one curve. The context hands out a new service on each
 * call, and neither class holds state.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 几何对象的创建环境：给出创建直线和组合曲线的服务。
    /// </summary>
    internal sealed class RvtExportContext
    {
        internal GeometryObjectService CreateGeometryObjectService()
        {
            return new GeometryObjectService();
        }
    }

    /// <summary>
    /// 创建直线和组合曲线（over the Revit wrapper's creation application）。
    /// </summary>
    internal sealed class GeometryObjectService
    {
        internal ILine CreateLine(XYZ start, XYZ end)
        {
            return GeometryServices.CreationApplication.NewLineBound(start, end);
        }

        /// <summary>
        /// 首尾相接的曲线组合成一条曲线：只有一条时就是它，多条时为首条起点到末条终点的直线；没有曲线时为null。
        /// </summary>
        internal ICurve CreateCompositeCurve(IList<ICurve> curves)
        {
            // Null entries are dropped before counting, so a list holding only nulls gives null,
            // just as an empty list does.
            var valid = new List<ICurve>();
            foreach (var curve in curves)
            {
                if (curve != null)
                {
                    valid.Add(curve);
                }
            }
            if (valid.Count == 0)
            {
                return null;
            }
            if (valid.Count == 1)
            {
                return valid[0];
            }
            // Only the first curve's start and the last curve's end count here: (0,0)→(1,0),
            // (1,0)→(1,1), (1,1)→(2,1) gives the single line (0,0)→(2,1).
            return CreateLine(valid[0].GetEndPoint(0), valid[valid.Count - 1].GetEndPoint(1));
        }
    }
}
