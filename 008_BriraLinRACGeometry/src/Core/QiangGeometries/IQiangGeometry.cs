using BriraLin.RAC.Core.Calculate.Geometry;
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.Geometry.Core.QiangGeometries
{
    /// <summary>
    /// 墙构件几何信息
    /// </summary>
    public interface IQiangGeometry : ILineComponentGeometry, IBaseGeometry
    {
        /// <summary>
        /// 墙体高度
        /// </summary>
        double Hd { get; }

        /// <summary>
        /// 指向墙体顶部的单位向量
        /// </summary>
        XYZ TopDirection { get; }

        /// <summary>
        /// 若墙体左侧为外侧则为true，否则为false
        /// </summary>
        bool IsLeftOutside { get; }

        /// <summary>The wall's instance.</summary>
        ModelInstance QiangMainModelInstance { get; }

        /// <summary>How the columns met so far cut into the wall (their distances to its left and right sides, the bulge), by column solid.</summary>
        IDictionary<ISolid, Tuple<double, double, BulgeMetopeMode>> TrustedCaoDao { get; }

        /// <summary>The wall's top face.</summary>
        IFace QiangFace { get; }

        /// <summary>The top face's edges along the wall on its left and on its right.</summary>
        ICurve LeftCurve { get; }

        ICurve RightCurve { get; }
    }
}
