/*
 * Analyses where a column's footprint lies relative to a wall's center line and derives the solid
 * where column and wall overlap. The constructor runs AnalysisIntersection at once, filling the
 * side distances, the bulge mode and the private extension flags. AnalysisYiFuQiangSolid later
 * reads those flags to decide whether to lengthen the wall before intersecting. Both steps use
 * GetZhuProjectFace, and GetYiFuQiangSolid caches the resulting solid.
 */
using System;
using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.ZhuGeometries {
  /// <summary>
  /// 柱与墙的相交关系
  /// </summary>
  class ZhuQiangIntersection : IZhuQiangIntersection {
    bool _isExtendStart;   // 标记柱体是否超出墙的起点端
    bool _isExtendEnd;     // 标记柱体是否超出墙的终点端
    ISolid _yiFuQiangSolid;
    readonly IZhuGeometry _zhuGeometry;
    readonly IQiangGeometry _qiangGeometry;

    #region 属性

    /// <summary>
    /// 墙构件实例
    /// </summary>
    public BriraLin.RAC.Core.DB.Component.Instances.ModelInstance Qiang {
      get { return _qiangGeometry.CurrentModelInstance; }
    }

    /// <summary>
    /// 到墙顶面边界线左侧的距离
    /// </summary>
    public double DistanceToLeftSide {
      get;
      private set;
    }

    /// <summary>
    /// 到墙顶面边界线右侧的距离
    /// </summary>
    public double DistanceToRightSide {
      get;
      private set;
    }
    /// <summary>
    /// Set by AnalysisIntersection; keeps its default value when the center line or projected face
    /// is missing and the analysis returns early.
    /// </summary>
    public BulgeMetopeMode BulgeMetopeMode {
      get;
      private set;
    }
    #endregion

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="zhuGeometry">柱构件</param>
    /// <param name="qiangGeometry">要与柱分析的墙构件</param>
    internal ZhuQiangIntersection(IZhuGeometry zhuGeometry, IQiangGeometry qiangGeometry) {
      DistanceToLeftSide = 0;
      DistanceToRightSide = 0;
      this._zhuGeometry = zhuGeometry;
      this._qiangGeometry = qiangGeometry;
      AnalysisIntersection();
    }

    /// <summary>
    /// 获取一幅墙一字型的实体
    /// 如果是端部延伸的情况，则获取延伸后的实体
    /// </summary>
    public ISolid GetYiFuQiangSolid() {
      // A null result is not stored, so a failed computation is attempted again on the next call.
      return this._yiFuQiangSolid ?? (this._yiFuQiangSolid = AnalysisYiFuQiangSolid());
    }

    /// <summary>
    /// 分析一幅墙一字型的实体
    /// 如果是端部延伸的情况，则获取延伸后的实体
    /// </summary>
    public ISolid AnalysisYiFuQiangSolid() {
      ISolid zhuOriginalSolid = this._zhuGeometry.GetOriginalSolid();
      if (zhuOriginalSolid == null)
        return null;
      ISolid yiFuQiangOriginalSolid = this._qiangGeometry.GetOriginalSolid();
      if (yiFuQiangOriginalSolid == null)
        return null;
      IBooleanOperationsUtils booleanUtils = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
      // The column lies within both wall ends, so the plain intersection of the two original
      // solids is enough.
      if (!this._isExtendStart && !this._isExtendEnd)
        return booleanUtils.ExecuteBooleanOperation(zhuOriginalSolid, yiFuQiangOriginalSolid, BooleanOperationsType.Intersect);
      // 得到墙体的端部的中心线的端点
      List<ISolid> solids = new List<ISolid> { yiFuQiangOriginalSolid };
      ICurve centerLine = this._qiangGeometry.CenterLine;
      IFace qiangFace = GetZhuProjectFace();
      IBoundingBoxUV bBox = qiangFace.GetBoundingBox();
      XYZ facePt = qiangFace.Evaluate(bBox.Min);
      ICreationApplication app = MefContainer.Container.GetExportedValue<ICreationApplication>();
      XYZ xFacePt = qiangFace.Evaluate(app.NewUV(bBox.Min.U, bBox.Max.V));
      XYZ yFacePt = qiangFace.Evaluate(app.NewUV(bBox.Max.U, bBox.Min.V));
      double xLength = (xFacePt - facePt).GetLength();
      double yLength = (yFacePt - facePt).GetLength();
      // Diagonal of the footprint's UV bounding box; for example, sides 0.3 and 0.4 give 0.5. It
      // is used as the extension length, so the added piece reaches across the column past the
      // wall end.
      double perimeter = Math.Sqrt(xLength * xLength + yLength * yLength);
      IGeometryCreationUtilities geoCreateUtils = MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>();
      if (this._isExtendStart) {
        double elevationStart = 0, elevationEnd = 0;
        XYZ startPt = centerLine.GetEndPoint(0);
        // The extension is skipped when GetLevelAtPoint finds no elevations at the end point.
        if (SolidOperationUtils.GetLevelAtPoint(yiFuQiangOriginalSolid, startPt, ref elevationStart, ref elevationEnd)) {
          ITransform levelTransform = app.NewTransformTranslation(new XYZ(0, 0, elevationEnd - startPt.Z));
          // A negative length extends backwards past the start point along the center line. The
          // trimmed curve is moved to elevationEnd, made into a loop with Hd and extruded upward
          // by elevationStart - elevationEnd.
          ICurve trimCurve = CurveUtils.CreateTrimCurve(centerLine, startPt, -perimeter, false);
          ICurve projectCurve = trimCurve.CreateTransformed(levelTransform);
          ICurveLoop curveLoop = app.NewCurveLoop(projectCurve, this._qiangGeometry.Hd, XYZ.BasisZ);
          ISolid solidStart = geoCreateUtils.CreateExtrusionGeometry(new List<ICurveLoop> { curveLoop }, XYZ.BasisZ, elevationStart - elevationEnd);
          if (solidStart != null)
            solids.Add(solidStart);
        }
      }
      if (this._isExtendEnd) {
        double elevationStart = 0, elevationEnd = 0;
        XYZ endPt = centerLine.GetEndPoint(1);
        if (SolidOperationUtils.GetLevelAtPoint(yiFuQiangOriginalSolid, endPt, ref elevationStart, ref elevationEnd)) {
          ITransform levelTransform = app.NewTransformTranslation(new XYZ(0, 0, elevationEnd - endPt.Z));
          // Same as the start case, but with a positive length that extends past the end point.
          ICurve trimCurve = CurveUtils.CreateTrimCurve(centerLine, endPt, perimeter, false);
          ICurve projectCurve = trimCurve.CreateTransformed(levelTransform);
          ICurveLoop curveLoop = app.NewCurveLoop(projectCurve, this._qiangGeometry.Hd, XYZ.BasisZ);
          ISolid solidEnd = geoCreateUtils.CreateExtrusionGeometry(new List<ICurveLoop> { curveLoop }, XYZ.BasisZ, elevationStart - elevationEnd);
          if (solidEnd != null)
            solids.Add(solidEnd);
        }
      }
      // A union is needed only when at least one extension piece was made; the final intersect
      // then clips the extended wall to the column.
      ISolid unionSolid = solids.Count == 1 ? solids[0] : SolidOperationUtils.UnionSolids(solids);
      return booleanUtils.ExecuteBooleanOperation(zhuOriginalSolid, unionSolid, BooleanOperationsType.Intersect);
    }

    /// <summary>
    /// 分析墙和柱的相对位置关系
    /// </summary>
    void AnalysisIntersection() {
      // 得到墙的中心线
      ICurve qiangCurve = this._qiangGeometry.CenterLine;
      if (qiangCurve == null)
        return;
      // 获取柱投影到墙所在的面
      IFace zhuProjectFace = GetZhuProjectFace();
      if (zhuProjectFace == null)
        return;
      double zhuLineStart = qiangCurve.GetEndParameter(0);
      double zhuLineEnd = qiangCurve.GetEndParameter(1);
      ICurve zhuLine = qiangCurve.Clone();
      // Unbounding lets vertices beyond the ends project onto the line's continuation, which gives
      // parameters outside the end-parameter range.
      zhuLine.MakeUnbound(); // 无边界化曲线
      ICreationApplication app = MefContainer.Container.GetExportedValue<ICreationApplication>();
      IMesh mesh = zhuProjectFace.Triangulate();
      foreach (XYZ pt in mesh.Vertices) {
        IIntersectionResult result = zhuLine.Project(pt);
        if (result == null)
          continue;
        // A single vertex outside the range by more than 1e-07 sets a flag, and the flags are
        // never cleared.
        if (BMath.IsSmaller(result.Parameter, zhuLineStart, 1e-07))
          _isExtendStart = true;
        else if (BMath.IsGreater(result.Parameter, zhuLineEnd, 1e-07))
          _isExtendEnd = true;
        // How far the vertex lies beyond half of Hd from the center line; for example, a Distance
        // of 0.15 with Hd 0.2 gives 0.05.
        double distance = result.Distance - this._qiangGeometry.Hd / 2;
        // A vertex not beyond both current maxima cannot raise either one; since both start at 0,
        // every vertex within half of Hd is skipped.
        if (BMath.IsSmallerEqual(distance, DistanceToLeftSide, 1e-07) && BMath.IsSmallerEqual(distance, DistanceToRightSide, 1e-07))
          continue;
        XYZ direction = (pt - result.XYZPoint);
        // A point a short tolerance further along the line gives an approximate tangent direction
        // from the foot point.
        double newParam = result.Parameter + app.ShortCurveTolerance;
        XYZ tangent = zhuLine.Evaluate(newParam, false);
        // The cross product points +Z for a left-side vertex. For example, a line along +X with a
        // vertex at +Y gives +Z, while a vertex at -Y gives -Z and counts as right.
        XYZ normal = (tangent - result.XYZPoint).CrossProduct(direction).Normalize();
        if (normal.IsAlmostEqualTo(XYZ.BasisZ))
          DistanceToLeftSide = Math.Max(DistanceToLeftSide, distance);
        else
          DistanceToRightSide = Math.Max(DistanceToRightSide, distance);
      }
      // Both sides within 0.001 of zero give ErodeMetope_Both, exactly one gives
      // ErodeMetope_Single, and neither gives Crossover.
      if (BMath.IsZero(DistanceToLeftSide, 0.001))
        BulgeMetopeMode = BMath.IsZero(DistanceToRightSide, 0.001) ? BulgeMetopeMode.ErodeMetope_Both : BulgeMetopeMode.ErodeMetope_Single;
      else
        BulgeMetopeMode = BMath.IsZero(DistanceToRightSide, 0.001) ? BulgeMetopeMode.ErodeMetope_Single : BulgeMetopeMode.Crossover;
    }

    /// <summary>
    /// 获取柱构件投影到墙所在的面
    /// </summary>
    IFace GetZhuProjectFace() {
      // 获取柱的原始实体
      ISolid zhuOriginalSolid = this._zhuGeometry.GetOriginalSolid();
      if (zhuOriginalSolid != null) {
        ICurve centerLine = this._qiangGeometry.CenterLine;
        if (centerLine != null) {
          XYZ wallStartPt = centerLine.GetEndPoint(0);
          ICreationApplication app = MefContainer.Container.GetExportedValue<ICreationApplication>();
          // Horizontal plane through the Z of the center line's start point; the column solid is
          // projected onto it along Z. The method returns null when the column solid or the center
          // line is missing.
          IPlane plane = app.NewPlane(XYZ.BasisZ, new XYZ(0, 0, wallStartPt.Z));
          return SolidOperationUtils.SolidProjectToFace(zhuOriginalSolid, plane, XYZ.BasisZ);
        }
      }
      return null;
    }
  }
}
