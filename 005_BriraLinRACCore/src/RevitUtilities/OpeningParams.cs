/*
 * Describes an opening by its four corner points and the curve loop they came from, as filled in
 * by OpeningUtils.GetOpeningParams. The corners and the loop are plain stored values behind
 * setters. Width, Height, the two centre points, IsArcTop and MenLianChuangCurves are computed
 * again on every read from those points or from CurveLoop, so they reflect whatever was last
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    public class OpeningParams
    {
        private XYZ _leftTopPoint;
        private ICurveLoop _curveLoop;
        private XYZ _rightTopPoint;
        private XYZ _rightButtomPoint;
        private XYZ _leftbuttomPoint;

        /// <summary>
        /// 开洞的宽度
        /// </summary>
        public double Width
        {
            // Only the X difference of the bottom corners counts. Bottom corners at X 1.0 and 3.5
            // give 2.5, whatever their Y values.
            get => Math.Abs(RightButtomPoint.X - LeftButtomPoint.X);
        }

        /// <summary>
        /// 开洞的高度
        /// </summary>
        public double Height
        {
            // Measured on the right side only, as the Z difference between the right top corner
            // and the right bottom corner.
            get => Math.Abs(RightTopPoint.Z - RightButtomPoint.Z);
        }

        /// <summary>
        /// 洞口左上角的点
        /// </summary>
        public XYZ LeftTopPoint
        {
            get => _leftTopPoint;
            set => _leftTopPoint = value;
        }

        /// <summary>
        /// 洞口面的拉伸轮廓线
        /// </summary>
        public ICurveLoop CurveLoop
        {
            get => _curveLoop;
            set => _curveLoop = value;
        }

        /// <summary>
        /// 洞口右上角
        /// </summary>
        public XYZ RightTopPoint
        {
            get => _rightTopPoint;
            set => _rightTopPoint = value;
        }

        /// <summary>
        /// 洞口右下角
        /// </summary>
        public XYZ RightButtomPoint
        {
            get => _rightButtomPoint;
            set => _rightButtomPoint = value;
        }

        /// <summary>
        /// 洞口左下角
        /// </summary>
        public XYZ LeftButtomPoint
        {
            get => _leftbuttomPoint;
            set => _leftbuttomPoint = value;
        }

        /// <summary>
        /// 洞口下部中心位置
        /// </summary>
        public XYZ CenterButtomPoint
        {
            // The midpoint is taken in X only, and Y and Z are copied from the left bottom corner;
            // CenterTopPoint does the same with the right top corner.
            get => new XYZ((RightButtomPoint.X + LeftButtomPoint.X) / 2D, LeftButtomPoint.Y, LeftButtomPoint.Z);
        }

        /// <summary>
        /// 洞口上部中心位置
        /// </summary>
        public XYZ CenterTopPoint
        {
            get => new XYZ((RightTopPoint.X + LeftTopPoint.X) / 2D, RightTopPoint.Y, RightTopPoint.Z);
        }

        /// <summary>
        /// 是否有弧形顶
        /// </summary>
        public bool IsArcTop
        {
            // Recomputed from CurveLoop on every read through OpeningUtils.HasArcTop.
            get => OpeningUtils.HasArcTop(CurveLoop);
        }

        /// <summary>
        /// 获取作为墙上门洞开洞时需要判断的洞口拉伸的曲线
        /// </summary>
        /// <returns>拉伸的曲线</returns>
        public IList<ICurve> MenLianChuangCurves
        {
            get
            {
                // A new list is built on each read, so adding to it or removing from it does not
                // change CurveLoop.
                var curves = CurveLoop.ToList();
                return curves;
            }
        }
    }
}
