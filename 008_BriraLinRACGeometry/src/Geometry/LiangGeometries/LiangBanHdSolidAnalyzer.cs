/*
 * Works out, for one beam instance, which part of each intersecting slab lies over the beam, and
 * returns those parts as solids keyed by slab Id. The constructor composes the MEF imports, reads
 * the beam geometry, builds a ProjectSolidAnalyzer from the beam's original solid and centre line,
 * and then wraps each intersecting slab in a LiangBanIntersection; the constructor fixes this
 * order because each step reads the previous step's result. GetBanHdSolidDictionary then builds
 * one solid per slab. It extrudes a plan loop between each slab's intersect curves and the beam's
 * opposite edge, and cuts it back at the half-way line wherever another overlapping slab meets the
 * beam from the other side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// 梁板核心实体分析器
    /// </summary>
    internal class LiangBanHdSolidAnalyzer
    {
        #region 成员变量
        
        /// <summary>
        /// Beam being analysed; when it is null, the constructor leaves ProjectSolidAnalyzer and
        /// LiangBanIntersectionList as null.
        /// </summary>
        private readonly ModelInstance _liang;
        /// <summary>
        /// When true, ComponentXuanTiaoBan instances are queried as intersecting slabs alongside
        /// ComponentYiBan ones.
        /// </summary>
        private readonly bool _isContainsXuanTiaoBan;
        /// <summary>
        /// Beam geometry; it is null when the beam is null or its geometry is not an
        /// IBaseLiangGeometry, and both analysis steps then return null.
        /// </summary>
        private readonly IBaseLiangGeometry _liangGeometry;  
        #endregion

        #region 依赖注入

        /// <summary>
        /// The MEF imports are only filled by ComposeParts in the constructor, so they are null
        /// until that call has run.
        /// </summary>
        [Import]
        private IRevitModelManager RevitModelManager { get; set; }

        [Import]
        private IGeometryManager GeometryManager { get; set; }

        [Import]
        private IBooleanOperationsUtils BooleanOperationsUtils { get; set; }

        [Import]
        private ICreationApplication CreationApplication { get; set; }

        [Import]
        private IGeometryCreationUtilities GeometryCreationUtilities { get; set; }
        #endregion
        /// <summary>
        /// 截面分析
        /// </summary>
        internal ProjectSolidAnalyzer ProjectSolidAnalyzer { get; private set; }

        /// <summary>
        /// 梁与板相交列表
        /// </summary>
        internal IList<LiangBanIntersection> LiangBanIntersectionList { get; private set; }

        #region 构造
        /// <summary>
        /// 构造实例
        /// </summary>
        /// <param name="liang">梁实例</param>
        /// <param name="isContainsXuanTiaoBan">相交列表是否包含悬挑板</param>
        internal LiangBanHdSolidAnalyzer(ModelInstance liang, bool isContainsXuanTiaoBan)
        {
            // Must run first, because GetLiangGeometry and both analysis steps use the imported
            // services.
            MefContainer.Container.ComposeParts(this);
            _liang = liang;
            _isContainsXuanTiaoBan = isContainsXuanTiaoBan;
            _liangGeometry = GetLiangGeometry();

            // ProjectSolidAnalyzer must be set before the next line, because
            // AnalysisLiangBanIntersection reads it and passes it to each LiangBanIntersection.
            ProjectSolidAnalyzer = AnalysisProjectSolid();
            LiangBanIntersectionList = AnalysisLiangBanIntersection();
        }
        #endregion

        /// <summary>
        /// 获取梁的Geometry
        /// </summary>
        private IBaseLiangGeometry GetLiangGeometry()
        {
            if (_liang == null)
            {
                return null;
            }
            return GeometryManager.GetGeometry(_liang) as IBaseLiangGeometry;
        }

        /// <summary>
        /// 分析投影实体
        /// </summary>
        private ProjectSolidAnalyzer AnalysisProjectSolid()
        {
            if (_liangGeometry == null)
            {
                return null;
            }
            // The beam's original solid and its centre line are both required; if either is
            // missing, no analyzer is built and no intersections are analysed.
            var originalLiangHdSolid = _liangGeometry.GetOriginalSolid();
            if (originalLiangHdSolid == null)
            {
                return null;
            }
            var liangCenter = (_liangGeometry as ILineComponentGeometry).CenterLine;
            if (liangCenter == null)
            {
                return null;
            }
            return new ProjectSolidAnalyzer(originalLiangHdSolid, liangCenter);
        }

        /// <summary>
        /// 分析梁与板相交
        /// </summary>
        private IList<LiangBanIntersection> AnalysisLiangBanIntersection()
        {
            // A non-null analyzer implies _liangGeometry was non-null, so the next line can call
            // it without a check.
            if (ProjectSolidAnalyzer == null)
            {
                return null;
            }
            var originalSolid = _liangGeometry.GetOriginalSolid();
            if (originalSolid == null)
            {
                return null;
            }
            var interList = GetIntersectBanList();
            // ToList evaluates the list once, so every later pass works on the same
            // LiangBanIntersection objects; GetOtherIntersectionCurves depends on this when it
            // compares them by reference.
            return interList.Select(i => new LiangBanIntersection(i, originalSolid, ProjectSolidAnalyzer)).ToList();
        }

        /// <summary>
        /// 获取梁板相交列表
        /// </summary>
        private IEnumerable<ModelInstance> GetIntersectBanList()
        {
            // ComponentYiBan is always queried; the flag only adds ComponentXuanTiaoBan.
            var componentTypeList = new List<ComponentType>
            {
                ComponentType.ComponentYiBan
            };
            if (_isContainsXuanTiaoBan)
            {
                componentTypeList.Add(ComponentType.ComponentXuanTiaoBan);
            }
            return RevitModelManager.ActiveRevitModel.IntersectComponentManager.GetIntersectComponents(_liang, componentTypeList);
        }

        /// <summary>
        /// 获取板与梁的相交部分
        /// </summary>
        /// <returns>key为板Id，value为相交部分实体</returns>
        public IDictionary<Guid, ISolid> GetBanHdSolidDictionary()
        {
            var banHdSolidDic = new Dictionary<Guid, ISolid>();
            if (LiangBanIntersectionList != null)
            {
                foreach (var intersection in LiangBanIntersectionList)
                {
                    // When an intersection has no FullBanHdSolid, the result falls back to a plain
                    // boolean intersection of the slab's and the beam's original solids; otherwise
                    // the split by beam sides is used.
                    var banHdSolid = intersection.FullBanHdSolid == null ? GetIntersectSolid(intersection.Ban) : GetBanHdSolid(intersection);
                    if (banHdSolid != null)
                    {
                        // Keyed by slab Id, so a slab listed twice keeps only its last non-null
                        // solid; slabs with no result are left out, not stored as null.
                        banHdSolidDic[intersection.Ban.Id] = banHdSolid;
                    }
                }
            }
            return banHdSolidDic;
        }

        /// <summary>
        /// 获取相交实体
        /// </summary>
        private ISolid GetIntersectSolid(ModelInstance ban)
        {
            var banGeometry = GeometryManager.GetGeometry(ban);
            if (banGeometry != null)
            {
                var banHdSolid = banGeometry.GetOriginalSolid();
                var liangHdSolid = _liangGeometry.GetOriginalSolid();
                var banIntersectHdSolid =
                    BooleanOperationsUtils.ExecuteBooleanOperation(banHdSolid, liangHdSolid, BooleanOperationsType.Intersect);
                // Near-empty results are dropped: a volume within 0.001 of zero counts as no
                // intersection.
                if (banIntersectHdSolid != null &&
                    BMath.IsNotZero(banIntersectHdSolid.Volume, 0.001))
                {
                    return banIntersectHdSolid;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取板与梁的相交部分
        /// </summary>
        /// <param name="intersection">梁板相交信息</param>
        private ISolid GetBanHdSolid(LiangBanIntersection intersection)
        {
            // Each side yields the part of the slab reached from that side's intersect curves;
            // either side may be null when it has no curves or no usable loop.
            var leftBanHdSolid = CreateBanHdSolid(intersection, true);
            var rightBanHdSolid = CreateBanHdSolid(intersection, false);
            if (leftBanHdSolid == null)
            {
                // With only one side present, that side's solid is clipped to FullBanHdSolid so it
                // never reaches outside the slab.
                return rightBanHdSolid == null ? null : BooleanOperationsUtils.ExecuteBooleanOperation(intersection.FullBanHdSolid, rightBanHdSolid, BooleanOperationsType.Intersect);
            }
            if (rightBanHdSolid == null)
            {
                return BooleanOperationsUtils.ExecuteBooleanOperation(intersection.FullBanHdSolid, leftBanHdSolid, BooleanOperationsType.Intersect);
            }
            // The union of both sides is a new solid, so the in-place intersection on the next
            // call changes only that union and leaves the two side solids and FullBanHdSolid's
            // role as the clipping body alone.
            var banHdSolid = BooleanOperationsUtils.ExecuteBooleanOperation(leftBanHdSolid, rightBanHdSolid, BooleanOperationsType.Union);
            BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(banHdSolid,
                intersection.FullBanHdSolid, BooleanOperationsType.Intersect);
            return banHdSolid;
        }

        /// <summary>
        /// 创建板部分实体
        /// </summary>
        /// <param name="intersection">梁板相交信息</param>
        /// <param name="isLeft">是否是梁的左侧</param>
        private ISolid CreateBanHdSolid(LiangBanIntersection intersection, bool isLeft)
        {
            IList<ICurve> curveList;
            ICurve curve;
            ICurve edgeCurve;
            if (isLeft)
            {
                // For the left side, the loops run from the left intersect curves across to the
                // right edge; the right side mirrors this. Each side's own edge curve is kept for
                // the half-way cut later.
                curveList = intersection.LeftIntersectCurveList;
                curve = ProjectSolidAnalyzer.LeftCurve;
                edgeCurve = ProjectSolidAnalyzer.RightCurve;
            }
            else
            {
                curveList = intersection.RightIntersectCurveList;
                curve = ProjectSolidAnalyzer.RightCurve;
                edgeCurve = ProjectSolidAnalyzer.LeftCurve;
            }
            var intersectionSolid = CreateSolidByIntersectCurves(curveList, edgeCurve, false);
            if (intersectionSolid == null)
            {
                return null;
            }
            // Intersect curves of other overlapping slabs on the opposite side, trimmed to this
            // side's solid. They mark where another slab meets the beam from across, and this slab
            // must give up the half nearer that other slab.
            var otherSideCurveList = GetOtherIntersectionCurves(intersection, !isLeft);
            var intersectCurveList = GetSolidIntersectCurves(intersectionSolid, otherSideCurveList);
            // With isMiddle true, each loop runs from the other slab's curve only half-way toward
            // this side's edge; subtracting it leaves this slab the half nearer its own side.
            var extrusionSolid = CreateSolidByIntersectCurves(intersectCurveList, curve, true);
            if (extrusionSolid != null)
            {
                BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(intersectionSolid, extrusionSolid, BooleanOperationsType.Difference);
            }
            return intersectionSolid;
        }

        /// <summary>
        /// 通过相交的曲线创建实体
        /// </summary>
        private ISolid CreateSolidByIntersectCurves(IList<ICurve> curveList, ICurve edgeCurve, bool isMiddle)
        {
            // An empty curve list gives null at once, so callers can tell that a side has no
            // contribution.
            if (curveList.Count == 0)
            {
                return null;
            }
            var solidList = new List<ISolid>();
            foreach (var curve in curveList)
            {
                var curveLoop = CreateCurveLoop(curve, edgeCurve, isMiddle);
                if (curveLoop != null)
                {
                    try
                    {
                        // Each closed loop is extruded upward along Z by the beam analyzer's
                        // Height.
                        var solid =
                            GeometryCreationUtilities.CreateExtrusionGeometry(new List<ICurveLoop> { curveLoop },
                                XYZ.BasisZ,
                                ProjectSolidAnalyzer.Height);
                        // A solid with no faces is treated as failed and skipped, like one that
                        // throws.
                        if (solid != null && solid.Faces.Size != 0)
                        {
                            solidList.Add(solid);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A loop that fails to extrude is logged and skipped, so one bad curve
                        // does not stop the other curves of the same side.
                        FrameworkSetting.Logger.Error("生成板局部相交实体失败！", ex);
                    }
                }
            }
            return solidList.UnionSolids();
        }

        /// <summary>
        /// 创建曲线环
        /// </summary>
        /// <param name="curve">相交的曲线</param>
        /// <param name="edgeCurve">梁宽侧边缘曲线</param>
        /// <param name="isMiddle">是否是在相交曲线中间</param>
        /// <returns>曲线环</returns>
        private ICurveLoop CreateCurveLoop(ICurve curve, ICurve edgeCurve, bool isMiddle)
        {
            // The loop starts with the intersect curve itself (point0 to point1), then returns
            // through points on or toward the edge curve, so that it closes at point0.
            var curveLoopList = new List<ICurve> { curve };
            var point0 = curve.GetEndPoint(0);
            var point1 = curve.GetEndPoint(1);
            // Each end point is projected onto the edge curve. For example, a line from (0,0,0) to
            // (10,0,0) with an edge along y = 4 projects to (10,4,0) and (0,4,0).
            var project0 = edgeCurve.Project(point0);
            var project1 = edgeCurve.Project(point1);
            var line = curve as ILine;
            if (line != null)
            {
                if (isMiddle)
                {
                    // In middle mode each projected point is replaced by its midpoint with the
                    // original; in the example the loop becomes the 10 by 2 rectangle
                    // (0,0)-(10,0)-(10,2)-(0,2) instead of the 10 by 4 one.
                    var point0New = (point0 + project0.XYZPoint) / 2;
                    var point1New = (point1 + project1.XYZPoint) / 2;
                    curveLoopList.Add(CreationApplication.NewLineBound(point1, point1New));
                    curveLoopList.Add(CreationApplication.NewLineBound(point1New, point0New));
                    curveLoopList.Add(CreationApplication.NewLineBound(point0New, point0));
                }
                else
                {
                    curveLoopList.Add(CreationApplication.NewLineBound(point1, project1.XYZPoint));
                    curveLoopList.Add(CreationApplication.NewLineBound(project1.XYZPoint, project0.XYZPoint));
                    curveLoopList.Add(CreationApplication.NewLineBound(project0.XYZPoint, point0));
                }
                // Line curves close with three straight segments; only lines and arcs are handled,
                // and any other curve type returns null, which callers skip.
                return CreationApplication.NewCurveLoop(curveLoopList);
            }
            var arc = curve as IArc;
            if (arc != null)
            {
                // The arc's normalized mid-parameter point is projected too, so that the return
                // side is also an arc, through the projected or halved middle point.
                var pointMiddle = arc.Evaluate(0.5, true);
                var projectMiddle = edgeCurve.Project(pointMiddle);
                if (isMiddle)
                {
                    var point0New = (point0 + project0.XYZPoint) / 2;
                    var point1New = (point1 + project1.XYZPoint) / 2;
                    var pointMiddleNew = (pointMiddle + projectMiddle.XYZPoint) / 2;
                    curveLoopList.Add(CreationApplication.NewLineBound(point1, point1New));
                    curveLoopList.Add(CreationApplication.NewArc(point1New, point0New, pointMiddleNew));
                    curveLoopList.Add(CreationApplication.NewLineBound(point0New, point0));
                }
                else
                {
                    curveLoopList.Add(CreationApplication.NewLineBound(point1, project1.XYZPoint));
                    curveLoopList.Add(CreationApplication.NewArc(project1.XYZPoint, project0.XYZPoint, projectMiddle.XYZPoint));
                    curveLoopList.Add(CreationApplication.NewLineBound(project0.XYZPoint, point0));
                }
                return CreationApplication.NewCurveLoop(curveLoopList);
            }
            return null;
        }

        /// <summary>
        /// 获取除本侧外的其他几侧相交的曲线列表
        /// </summary>
        /// <param name="intersection">梁板相交信息</param>
        /// <param name="isLeft">是否是本侧左侧</param>
        private IEnumerable<ICurve> GetOtherIntersectionCurves(LiangBanIntersection intersection, bool isLeft)
        {
            // Other intersections are excluded by reference, and only those whose FullBanHdSolid
            // overlaps this one's with positive volume are kept; the query is lazy and runs when
            // GetSolidIntersectCurves enumerates it.
            var intersectionList = LiangBanIntersectionList.Where(i => i != intersection && IsIntersect(i.FullBanHdSolid, intersection.FullBanHdSolid));
            return isLeft
                ? intersectionList.SelectMany(i => i.LeftIntersectCurveList)
                : intersectionList.SelectMany(i => i.RightIntersectCurveList);
        }

        /// <summary>
        /// 是否相交
        /// </summary>
        private bool IsIntersect(ISolid solid0, ISolid solid1)
        {
            var solid = BooleanOperationsUtils.ExecuteBooleanOperation(solid0, solid1, BooleanOperationsType.Intersect);
            // Any positive volume above a 1e-7 tolerance counts as overlap, a much finer threshold
            // than the 0.001 used in GetIntersectSolid.
            return solid != null && BMath.IsGreater(solid.Volume, 0.0, 0.0000001);
        }

        /// <summary>
        /// 获取实体与一系列曲线的相交部分
        /// </summary>
        private IList<ICurve> GetSolidIntersectCurves(ISolid solid, IEnumerable<ICurve> otherSideCurveList)
        {
            var intersectCurveList = new List<ICurve>();
            // CurveSegmentsInside keeps only the parts of each curve that lie inside the solid, so
            // a single curve can yield several segments or none.
            var options = CreationApplication.NewSolidCurveIntersectionOptions(SolidCurveIntersectionMode.CurveSegmentsInside);
            foreach (var curve in otherSideCurveList)
            {
                var curveInters = solid.IntersectWithCurve(curve, options);
                foreach (var curveInter in curveInters)
                {
                    intersectCurveList.Add(curveInter);
                }
            }
            return intersectCurveList;
        }
    }
}
