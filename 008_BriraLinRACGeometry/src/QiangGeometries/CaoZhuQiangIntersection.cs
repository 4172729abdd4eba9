/*
 * Resolves how a column meets a wall and cuts the matching piece out of the wall solid.
 * GetYiFuQiangSolid first gets the left and right distances and the BulgeMetopeMode. These come
 * either from the wall geometry's TrustedCaoDao cache, keyed by the column, or from a computation
 * run once per instance under a lock, which stores its result back into that cache. It then builds
 * a slab of the wall solid spanning both distances plus zheng, and subtracts matching slabs of any
 * common column solids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RAC.Geometry.Core.ZhuGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Geometry.QiangGeometries
{
    class CaoZhuQiangIntersection : IZhuQiangIntersection
    {
        readonly IZhuGeometry _zhuGeometry;
        readonly IQiangGeometry _qiangGeometry;

        public ModelInstance Qiang { get { return _qiangGeometry.QiangMainModelInstance; } }

        /// <summary>
        /// Backing fields for the three public properties; written either from the cache or by
        /// CalculateCwAndBulgeMetopeMode.
        /// </summary>
        BulgeMetopeMode _zhuBMM;
        double _distToLeft, _distToRight;

        public double DistanceToLeftSide { get { return _distToLeft; } private set { _distToLeft = value; } }
        public double DistanceToRightSide { get { return _distToRight; } private set { _distToRight = value; } }
        public BulgeMetopeMode BulgeMetopeMode { get { return _zhuBMM; } private set { _zhuBMM = value; } }

        /// <summary>
        /// Set after the first computation, so repeated calls on this instance that miss the cache
        /// do not recompute; guarded by _calculateThreadLock.
        /// </summary>
        bool _isCalculatedCWFinished = false;
        object _calculateThreadLock = new object();

        internal CaoZhuQiangIntersection(IZhuGeometry zhuGeo, IQiangGeometry qiangGeo)
        {
            _zhuGeometry = zhuGeo;
            _qiangGeometry = qiangGeo;
        }

        public ISolid GetYiFuQiangSolid()
        {
            // Cache hit: reuse the values an earlier computation stored for this column, without
            // taking the lock.
            if (_qiangGeometry.TrustedCaoDao.ContainsKey(_zhuGeometry.Zhu))
            {
                var trustTuple = _qiangGeometry.TrustedCaoDao[_zhuGeometry.Zhu];
                DistanceToLeftSide = trustTuple.Item1;
                DistanceToRightSide = trustTuple.Item2;
                BulgeMetopeMode = trustTuple.Item3;
            }
            else
            {
                lock (_calculateThreadLock)
                {
                    if (!_isCalculatedCWFinished)
                    {
                        CalculateCwAndBulgeMetopeMode();
                        _isCalculatedCWFinished = true;
                    }
                }
            }

            DB.Document document = _zhuGeometry.GeometryDocument;
            XYZ direction = _zhuGeometry.DirectionToSideCurveWithMaxDistance;

            ISolid caoSolid = document.get_Solid(_qiangGeometry.QiangMainModelInstance);
            // Start point of the wall's side line with the greatest distance, moved along the
            // column direction by the left distance.
            XYZ startPoint = document.get_StartPointOfSideLineWithMaxDistance(_qiangGeometry.QiangMainModelInstance) + direction * DistanceToLeftSide;

            double zheng = GeometryUtil.GetZhengFromPoint(startPoint, direction);

            #region 计算并集曹体

            // The width passed is left + right + zheng; for example, 0.2, 0.3 and 0 give 0.5 along
            // direction from startPoint.
            Solid tempCaoUnionSolid = GeometryUtil.CreatePlaneToEntityUnionSolid(
                document, caoSolid, startPoint, direction, 0, DistanceToLeftSide + DistanceToRightSide + zheng, true);

            // Without common columns, the wall slab is returned unchanged.
            if (_zhuGeometry.Commons.Count == 0)
            {
                return tempCaoUnionSolid;
            }
            else
            {
                Solid commonSolid = document.CreateUnitySolid();
                // Each common column gets a slab with the same start point and width, oriented
                // along its side curve nearest startPoint. All of them are unioned, then removed
                // from the wall slab.
                foreach (ISolid commonZhu in _zhuGeometry.Commons)
                {
                    var zhuSide = document.get_SideCurves(commonZhu);
                    XYZ dir = document.get_直线方向(document.get_SideCurveMostCloseToPoint(zhuSide, startPoint));
                    Solid tempSolid = GeometryUtil.CreatePlaneToEntityUnionSolid(document, document.get_Solid(commonZhu),
                        startPoint, dir, 0, DistanceToLeftSide + DistanceToRightSide + zheng, true);
                    commonSolid = document.BooleanOperation(commonSolid, tempSolid, BooleanOperationsType.Union);
                }
                return document.BooleanOperation(tempCaoUnionSolid, commonSolid, BooleanOperationsType.Difference);
            }
            #endregion
        }

        private void CalculateCwAndBulgeMetopeMode()
        {
            DB.Document document = _zhuGeometry.GeometryDocument;

            // Left distance runs from the wall face's side curve nearest the column to LeftCurve;
            // right distance runs from the column's farthest side curve to RightCurve.
            this.DistanceToLeftSide = document.get_Distance(document.get_SideCurveMostCloseToCurve(_qiangGeometry.QiangFace,_zhuGeometry.Zhu), _qiangGeometry.LeftCurve);
            this.DistanceToRightSide = document.get_Distance(_zhuGeometry.SideCurveWithMaxDistance, _qiangGeometry.RightCurve);

            #region 计算鼓膜模式
            var commons = this._zhuGeometry.Commons;
            if (commons.Count == 0)
            {
                this.BulgeMetopeMode = BulgeMetopeMode.None;
            }
            else if (commons.Count == 1)
            {
                // With one common column, fewer than four side curves means OneSide; otherwise
                // BothSides.
                if (document.get_NumberOfSideCurves(commons.First()) < 4)
                {
                    this.BulgeMetopeMode = BulgeMetopeMode.OneSide;
                }
                else
                {
                    this.BulgeMetopeMode = BulgeMetopeMode.BothSides;
                }
            }
            else
            {
                List<ISolid> commonZhus = commons.ToList();
                CW3DPoint[] point = new CW3DPoint[commonZhus.Count];
                for (int i = 0; i < commonZhus.Count; i++)
                {
                    BriraLin.RvtWrapper.Core.DB.XYZ midpt = document.get_MidPoint(_zhuGeometry.GetCommonZhuGeometry(commonZhus[i]).SideCurveWithMaxDistance);
                    point[i] = new CW3DPoint(midpt.X, midpt.Y, midpt.Z);
                }
                // Only the first two midpoints are compared, and their squared distance is set
                // against an unsquared one. Midpoints 0.3 apart give 0.09, so against a distance
                // of 0.5 the mode is BothSides.
                double cwdistance = Math.Abs(point[0].SquaredDistance(point[1]));
                double distance = Math.Abs(document.get_MidPoint(document.get_SideCurveMostCloseToCurve(_qiangGeometry.QiangFace, _qiangGeometry.QiangMainModelInstance)).DistanceTo(
                        document.get_MidPoint(document.get_SideCurveMostCloseToCurve(document.get_Face(commonZhus[0]), _qiangGeometry.QiangMainModelInstance))));
                this.BulgeMetopeMode = (cwdistance < distance) ? BulgeMetopeMode.BothSides : BulgeMetopeMode.OneSide;
                // Turns OneSide into BothSides when the left distance is zero within tolerance,
                // the right one is not, and the face-midpoint distance equals the right distance
                // within tolerance.
                if (Math.Abs(this.DistanceToLeftSide) < ModelInstanceFactory.DIST_TOLERANCE && Math.Abs(this.DistanceToRightSide) >= ModelInstanceFactory.DIST_TOLERANCE
                    && this.BulgeMetopeMode == BulgeMetopeMode.OneSide
                    && Math.Abs(document.get_MidPoint(document.get_SideCurveMostCloseToCurve(_qiangGeometry.QiangFace, _qiangGeometry.QiangMainModelInstance)).DistanceTo(
                        document.get_MidPoint(document.get_SideCurveMostCloseToCurve(document.get_Face(commonZhus[0]), _qiangGeometry.QiangMainModelInstance)))
                        - this.DistanceToRightSide) < ModelInstanceFactory.DIST_TOLERANCE)
                {
                    this.BulgeMetopeMode = BulgeMetopeMode.BothSides;
                }
            }
            #endregion

            // Caching here lets later calls for this column, from any intersection sharing this
            // wall geometry, take the cache branch.
            _qiangGeometry.TrustedCaoDao[_zhuGeometry.Zhu] = new Tuple<double, double, BulgeMetopeMode>(DistanceToLeftSide, DistanceToRightSide, BulgeMetopeMode);
        }
    }
}
