/*
 * Analyses a wall element's geometry: it works out the height, the top direction and which side is
 * outside, builds a centre line offset by half the height, picks the original solid by element
 * kind, sorts that solid's faces into side, tip, top and bottom groups, and finds a supporting
 * host. Hd, TopDirection and IsLeftOutside are computed on first read and then reused from
 * nullable fields. AnalysisFaces relies on all three, on OriginalSolid and on a freshly built
 * centre line. The side grouping and IsOuterSide together map faces back to left and right through
 * IsLeftOutside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.QiangGeometries;

namespace BriraLin.RAC.Geometry.Geometry.QiangGeometries
{
    /// <summary>
    /// 墙体几何分析
    /// </summary>
    public partial class QiangGeometry : LineComponentGeometry, IQiangGeometry
    {
        /// <summary>
        /// 墙高度
        /// </summary>
        private double? hd;

        /// <summary>
        /// 墙顶面方向
        /// </summary>
        private XYZ topDirection;

        /// <summary>
        /// 左侧面是否在墙外侧
        /// </summary>
        private bool? isLeftOutside;

        /// <summary>
        /// 墙高度
        /// </summary>
        public double Hd
        {
            // The assignment stores the analysed height and yields it, so AnalysisHd runs only on
            // the first read of each instance; TopDirection and IsLeftOutside below are cached the
            // same way.
            get { return this.hd ?? (double)(this.hd = this.AnalysisHd()); }
        }

        /// <summary>
        /// 墙顶面方向
        /// </summary>
        public XYZ TopDirection
        {
            get { return this.topDirection ?? (this.topDirection = this.AnalysisTopDirection()); }
        }

        /// <summary>
        /// 左侧面与墙的相对位置（左侧是否在墙外侧）
        /// </summary>
        public bool IsLeftOutside
        {
            get { return this.isLeftOutside ?? (bool)(this.isLeftOutside = this.AnalysisIsLeftOutside()); }
        }

        /// <summary>
        /// 墙高度
        /// </summary>
        /// <returns></returns>
        private double AnalysisHd()
        {
            var wallSolid = Util.GetFirstSolid(this.ObjectId.AsElementId().AsElement());
            // Height is the largest vertical span of any edge of the first solid; for example,
            // edges from Z 0 to 3 and from Z 0.5 to 2 give 3. A solid with no edges makes Max
            // throw InvalidOperationException.
            return wallSolid.Edges.Cast<IEdge>().Max(e => Math.Abs(e.AsCurve().GetEndPoint(1).Z - e.AsCurve().GetEndPoint(0).Z));
        }

        /// <summary>
        /// 获取墙顶部朝向
        /// </summary>
        /// <returns></returns>
        private XYZ AnalysisTopDirection()
        {
            var wallSolid = Util.GetFirstSolid(this.ObjectId.AsElementId().AsElement());
            // A planar face whose normal is within 0.01 of straight up decides the result. A face
            // within 0.01 of straight down is used only when no upward face exists.
            var hasDown = false;
            foreach (var face in wallSolid.Faces)
            {
                if (!(face.IsPlanar()))
                    continue;
                var z = face.FaceNormalVector().Normalize().Z;
                if (Math.Abs(z - 1.0) < 0.01)
                    return new XYZ(0.0, 0.0, 1.0);
                if (Math.Abs(z + 1.0) < 0.01)
                    hasDown = true;
            }
            if (hasDown)
                return new XYZ(0.0, 0.0, -1.0);
            // No planar face that points up or down gives the default upward direction.
            return new XYZ(0.0, 0.0, 1.0);
        }

        /// <summary>
        /// 判断左右侧面的相对关系
        /// </summary>
        /// <returns></returns>
        private bool AnalysisIsLeftOutside()
        {
            var wall = this.ObjectId.AsElementId().AsElement().AsWall();
            var direction = CurveUtils.GetDirection(wall.Location.AsLocationCurve().Curve);
            // Rotating the curve direction a quarter turn in the XY plane gives the left vector;
            // for example, direction (1,0,0) gives left (0,1,0). Left counts as outside only when
            // DotMatrix with Orientation is strictly positive, so a result of zero yields false.
            var leftDirection = new XYZ(-direction.Y, direction.X, 0.0);
            return wall.Orientation.DotMatrix(leftDirection) > 0.0;
        }

        /// <summary>
        /// 墙体轴心线分析
        /// </summary>
        /// <returns></returns>
        protected override ICurve AnalysisCenterLine()
        {
            var wall = this.ObjectId.AsElementId().AsElement().AsWall();
            var wallCurve = wall.Location.AsLocationCurve();
            // The session is only used by MoveLine and is disposed once the line is returned.
            using (var session = new Session(this.Document))
            {
                // Hd is 3, for example: an upward top gives an offset of 1.5 and a downward top
                // gives -1.5.
                if (this.TopDirection.Z > 0.0)
                    return Util.MoveLine(session, wallCurve.Curve, this.Hd / 2);
                return Util.MoveLine(session, wallCurve.Curve, this.Hd / -2);
            }
        }

        /// <summary>
        /// 墙体原始几何分析
        /// </summary>
        /// <returns></returns>
        protected override ISolid AnalysisOriginalSolid()
        {
            ISolid wallSolid;
            var element = this.ObjectId.AsElementId().AsElement();
            // Family instances are checked first and face walls second. Only then is the element
            // treated as a wall, and only Basic and Stacked kinds get the extended solid.
            var familyInstance = element.AsFamilyInstance();
            if (familyInstance != null)
                return this.AnalysisFamilyWallSolid(familyInstance);
            var faceWall = element.AsFaceWall();
            if (faceWall != null)
                return this.AnalysisFaceWallSolid(faceWall);
            var wall = element.AsWall();
            switch (wall.WallType.Kind)
            {
                case WallKind.Basic:
                case WallKind.Stacked:
                    wallSolid = this.AnalysisLayeredWallSolid(wall);
                    break;
                default:
                    wallSolid = this.AnalysisWallSolid(wall);
                    break;
            }
            return wallSolid;
        }

        /// <summary>
        /// 普通墙体几何形状
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        private ISolid AnalysisWallSolid(IWall wall)
        {
            return Util.GetFirstSolid(wall);
        }

        /// <summary>
        /// 普通墙体形状（含上下及内外侧延伸）
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        private ISolid AnalysisLayeredWallSolid(IWall wall)
        {
            // The vertical range begins ExtendValueInWallBase below the base offset and ends the
            // height plus ExtendValueInWallTop above it. For example, a base offset of 0.5, Hd of
            // 3 and extensions of 0.2 and 0.1 give a start of 0.3 and an end of 3.6.
            var baseOffset = wall.GetParameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble();
            var start = baseOffset - this.ExtendValueInWallBase;
            var end = baseOffset + this.Hd + this.ExtendValueInWallTop;
            return Util.CreateWallSolid(wall, start, end, this.ExtendValueInWallInnerSide, this.ExtendValueInWallOuterSide);
        }

        /// <summary>
        /// 基于面的墙体
        /// </summary>
        /// <param name="faceWall"></param>
        /// <returns></returns>
        private ISolid AnalysisFaceWallSolid(IFaceWall faceWall)
        {
            return Util.GetFirstSolid(faceWall);
        }

        /// <summary>
        /// 族体
        /// </summary>
        /// <param name="familyInstance"></param>
        /// <returns></returns>
        private ISolid AnalysisFamilyWallSolid(IFamilyInstance familyInstance)
        {
            return Util.GetFirstSolid(familyInstance);
        }

        /// <summary>
        /// 墙体面分析
        /// </summary>
        /// <returns></returns>
        public override LineComponentFaces AnalysisFaces()
        {
            // The centre line is rebuilt on each call, which opens a new session through
            // AnalysisCenterLine.
            var centerLine = this.AnalysisCenterLine();
            var startPoint = centerLine.GetEndPoint(0);
            var endPoint = centerLine.GetEndPoint(1);
            var lineDirection = (endPoint - startPoint).Normalize();
            var leftDirection = new XYZ(-lineDirection.Y, lineDirection.X, 0.0);

            IList<IFace> innerFaces = new List<IFace>();
            IList<IFace> outerFaces = new List<IFace>();
            IList<IFace> startFaces = new List<IFace>();
            IList<IFace> endFaces = new List<IFace>();
            IList<IFace> topFaces = new List<IFace>();
            IList<IFace> bottomFaces = new List<IFace>();

            foreach (var face in this.OriginalSolid.Faces)
            {
                var normal = face.FaceNormalVector().Normalize();

                // A normal whose absolute DotMatrix with the line direction exceeds 0.99 marks a
                // tip face. The face goes to whichever endpoint is nearer its centre, and a tie
                // goes to endFaces.
                if (Math.Abs(normal.DotMatrix(lineDirection)) > 0.99)
                {
                    var centre = face.GetCentre();
                    if (centre.DistanceTo(startPoint) < centre.DistanceTo(endPoint))
                        startFaces.Add(face);
                    else
                        endFaces.Add(face);
                    continue;
                }

                var topDot = normal.DotMatrix(this.TopDirection);
                // A face counts as a side only when its normal is nearly perpendicular to
                // TopDirection, with an absolute DotMatrix under 0.01.
                if (Math.Abs(topDot) < 0.01)
                {
                    var isLeft = normal.DotMatrix(leftDirection) > 0.0;
                    // With IsLeftOutside true, left-pointing faces go to outerFaces; with it
                    // false, they go to innerFaces. The return statement swaps the lists back, so
                    // LeftSideFaces ends up holding the faces whose normals point toward
                    // leftDirection.
                    if (this.IsOuterSide(outerFaces, isLeft))
                        outerFaces.Add(face);
                    else
                        innerFaces.Add(face);
                    continue;
                }

                // What remains has an absolute topDot of at least 0.01, so sloped faces are also
                // grouped as top or bottom by the sign of topDot.
                if (topDot > 0)
                    topFaces.Add(face);
                else
                    bottomFaces.Add(face);
            }
            return new LineComponentFaces
            {
                LeftSideFaces = this.IsLeftOutside ? outerFaces : innerFaces,
                RightSideFaces = this.IsLeftOutside ? innerFaces : outerFaces,
                StartTipFaces = startFaces,
                EndTipFaces = endFaces,
                TopFaces = topFaces,
                BottomFaces = bottomFaces,
            };
        }

        /// <summary>
        /// 计算墙的支座信息
        /// </summary>
        /// <returns></returns>
        protected override IList<ModelInstance> AnalysisZhiZuos()
        {
            IList<ModelInstance> result = new List<ModelInstance>();

            var wall = this.ObjectId.AsElementId().AsElement();
            // A missing element stops the analysis with an exception instead of returning an empty
            // list.
            if (wall == null)
                throw new ApplicationException("为找到轴线构件");
            var hostObject = wall.CreateZhuBangFilter().FirstOrDefault();
            // Only the first host found (the nearest one under the wall) is considered, and it
            // must be a beam.
            if (hostObject != null && this.IsSupportBeam(hostObject))
                result.Add(hostObject);

            return result;
        }

        /// <summary>
        /// 根据构件类型来判断是否是梁
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        private bool IsSupportBeam(ModelInstance instance)
        {
            // Only the Liang component type counts as a support; every other type is rejected.
            if (instance.ComponentType == ComponentType.Liang)
                return true;

            return false;
        }

        /// <summary>
        /// 判断侧面是否在墙外侧
        /// </summary>
        /// <param name="faces"></param>
        /// <param name="isLeft"></param>
        /// <returns></returns>
        private bool IsOuterSide(IList<IFace> faces, bool isLeft)
        {
            // AnalysisFaces always passes a list, so this null guard does not trigger from there.
            if (faces == null)
                return false;
            // The result is true exactly when the face's side matches the outside side. For
            // example, isLeft true with IsLeftOutside true gives true, and isLeft false with
            // IsLeftOutside false also gives true.
            if (isLeft)
            {
                if (!this.IsLeftOutside)
                    return false;
            }
            else
            {
                if (this.IsLeftOutside)
                    return false;
            }
            return true;
        }
    }
}
