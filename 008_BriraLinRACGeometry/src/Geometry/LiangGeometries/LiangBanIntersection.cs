/*
 * Works out how a ModelInstance held as Ban meets another solid, using a ProjectSolidAnalyzer that
 * must have succeeded. The constructor stores Ban, creates two empty curve lists, and calls
 * Analysis only when analyzer.Succeed is true. Analysis gets Ban's geometry from the MEF
 * container, cuts originalSolid between planes built from Ban's top and bottom faces, and stores
 * the piece in FullBanHdSolid. It then intersects Ban's top face with the analyzer's left and
 * right faces and projects those curves onto analyzer.Plane. Any failed check returns early and
 * leaves the results as they were.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using BriraLin.Framework;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    internal class LiangBanIntersection
    {
        #region ÊôÐÔ

        /// <summary>
        /// °åµ×ÖÊ
        /// </summary>
        internal ModelInstance Ban
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Stays null unless Analysis finds a piece of originalSolid whose volume is not within
        /// 0.001 of zero.
        /// </summary>
        internal ISolid FullBanHdSolid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Holds curves from the intersection with analyzer.LeftFace after projection onto
        /// analyzer.Plane; RightIntersectCurveList does the same for analyzer.RightFace.
        /// </summary>
        internal IList<ICurve> LeftIntersectCurveList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        internal IList<ICurve> RightIntersectCurveList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region ¹¹ÔìÆ÷

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LiangBanIntersection(ModelInstance ban, ISolid originalSolid, ProjectSolidAnalyzer analyzer)
        {
            Ban = ban;
            // Both lists are created before any early exit, so callers always get lists rather
            // than null, even when the analyzer fails.
            LeftIntersectCurveList = new List<ICurve>();
            RightIntersectCurveList = new List<ICurve>();

            // When the analyzer has not succeeded, FullBanHdSolid stays null and both lists stay
            // empty.
            if (analyzer.Succeed)
            {
                Analysis(originalSolid, analyzer);
            }
        }

        #endregion

        #region ·½·¨

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Analysis(ISolid originalSolid, ProjectSolidAnalyzer analyzer)
        {
            IGeometryManager geometryManager = MefContainer.Container.GetExportedValue<IGeometryManager>();

            IBaseBanGeometry baseBanGeometry = geometryManager.GetGeometry(Ban) as IBaseBanGeometry;
            // Analysis stops here if the geometry is not an IBaseBanGeometry or is not flat.
            if (baseBanGeometry == null || !baseBanGeometry.IsFlat)
            {
                return;
            }

            ISolid banSolid = baseBanGeometry.GetOriginalSolid();
            if (banSolid == null)
            {
                return;
            }

            // Only the first top face and the first bottom face are used, and both must be planar,
            // because their origins and normals define the cutting planes.
            IPlanarFace ptopSide = baseBanGeometry.TopFaces[0] as IPlanarFace;
            IPlanarFace pbottomSide = baseBanGeometry.BottomFaces[0] as IPlanarFace;
            if (ptopSide == null || pbottomSide == null)
            {
                return;
            }

            ICreationApplication creApp = MefContainer.Container.GetExportedValue<ICreationApplication>();

            XYZ faceNormal0 = FaceUtils.GetFaceCenterPointNormal(ptopSide);
            // Each plane passes through its face's origin with that face's centre normal reversed,
            // and upPlane and downPlane together bound the part of originalSolid that
            // GetSolidBetweenPlane returns.
            IPlane upPlane = creApp.NewPlane(faceNormal0.Negate(), ptopSide.Origin);

            XYZ faceNormal1 = FaceUtils.GetFaceCenterPointNormal(pbottomSide);
            IPlane downPlane = creApp.NewPlane(faceNormal1.Negate(), pbottomSide.Origin);

            ISolid hdSolid = SolidOperationUtils.GetSolidBetweenPlane(originalSolid, upPlane, downPlane);
            // A volume of 0.0005, for example, counts as zero, so the method returns and leaves
            // FullBanHdSolid null and both lists empty.
            if (hdSolid == null || hdSolid.Volume.IsZero(0.001))
            {
                return;
            }

            FullBanHdSolid = hdSolid;

            // The curve step runs only after a non-empty piece is found, and it intersects Ban's
            // own solid and top face, not hdSolid.
            AnalysisiIntersectCurvesProjectToPlane(banSolid, ptopSide, analyzer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalysisiIntersectCurvesProjectToPlane(ISolid banSolid, IFace topFace, ProjectSolidAnalyzer analyzer)
        {
            //ÇóÖÆ¸Ö¶àÃæÌåÓë°åµÄÏà½»  ×óÓÒ±¾Ó¦¶ÔÓ¦·Ö±ðÓë½»
            IList<ICurve> leftIntersectCurves = FaceUtils.FaceIntersectFaceWithoutExtend(banSolid, topFace, analyzer.ProjectSolid, analyzer.LeftFace);

            foreach (ICurve curve in leftIntersectCurves)
            {
                // Curves that ProjectToPlane returns null for are dropped, so this list can be
                // shorter than leftIntersectCurves.
                ICurve curveProjectToPlane = CurveUtils.ProjectToPlane(curve, analyzer.Plane);
                if (curveProjectToPlane != null)
                {
                    LeftIntersectCurveList.Add(curveProjectToPlane);
                }
            }
            {
                //ÇóÖÆ¸Ö¶àÃæÌåÓë°åµÄÏà½»  ×óÓÒ±¾Ó¦¶ÔÓ¦·Ö±ðÓë½»
                IList<ICurve> rightIntersectCurves = FaceUtils.FaceIntersectFaceWithoutExtend(banSolid, topFace, analyzer.ProjectSolid, analyzer.RightFace);

                foreach (ICurve curve in rightIntersectCurves)
                {
                    ICurve curveProjectToPlane = CurveUtils.ProjectToPlane(curve, analyzer.Plane);
                    if (curveProjectToPlane != null)
                    {
                        RightIntersectCurveList.Add(curveProjectToPlane);
                    }
                }
            }
        }
        #endregion
    }
}
