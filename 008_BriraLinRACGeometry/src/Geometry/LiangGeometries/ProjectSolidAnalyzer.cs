/*
 * Finds the two side faces and side edges of a solid's footprint that run parallel to a given
 * center line. The constructor runs the whole analysis. It measures the solid's height from its
 * transformed bounding box and projects the solid onto a horizontal plane at the box's lower
 * corner. It then extrudes that footprint upward by the height and sorts the prism's vertical
 * faces into left and right of the center line. Any step can stop early and leave later properties
 * null, so callers should check Succeed before reading results.
 */
using System;
using System.Collections.Generic;

using BriraLin.Framework;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// 投影实心体分析
    /// </summary>
    class ProjectSolidAnalyzer
    {
        /// <summary>
        /// 高度
        /// </summary>
        internal double Height { get; private set; }

        /// <summary>
        /// 投影平面
        /// </summary>
        internal IPlane Plane { get; private set; }

        /// <summary>
        /// 投影实心体.
        /// </summary>
        internal ISolid ProjectSolid { get; private set; }

        /// <summary>
        /// 投影实心体的左表面
        /// </summary>
        internal IFace LeftFace { get; private set; }

        /// <summary>
        /// 投影实心体的右表面
        /// </summary>
        internal IFace RightFace { get; private set; }

        /// <summary>
        /// 左边曲线
        /// </summary>
        public ICurve LeftCurve { get; private set; }

        /// <summary>
        /// 右边曲线
        /// </summary>
        public ICurve RightCurve { get; private set; }

        /// <summary>
        /// 分析结果
        /// </summary>
        public bool Succeed
        {
            get {
                // Height is not checked here; a zero height, an empty projection or a missing side
                // face leaves some of these properties null and makes this false.
                return Plane != null
                        && ProjectSolid != null
                        && LeftFace != null
                        && RightFace != null
                        && LeftCurve != null
                        && RightCurve != null;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="originalSolid">原始实心体.</param>
        /// <param name="centerLine">中心线</param>        
        internal ProjectSolidAnalyzer(ISolid originalSolid, ICurve centerLine)
        {
            Analysis(originalSolid, centerLine);
        }

        /// <summary>
        /// 执行分析
        /// </summary>
        /// <param name="originalSolid">原始实心体.</param>
        /// <param name="centerLine">中心线</param>  
        private void Analysis(ISolid originalSolid, ICurve centerLine)
        {
            IBoundingBoxXYZ bbox = originalSolid.GetBoundingBox();
            var boxMax = bbox.Transform.OfPoint(bbox.Max);
            var boxMin = bbox.Transform.OfPoint(bbox.Min);
            Height = boxMax.Z - boxMin.Z;
            // A flat solid gives nothing to extrude, so analysis stops with every other property
            // still null.
            if (BMath.IsSmallerEqual(Height, 0, 1e-07))
            {
                return;
            }

            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            // The plane passes through the bounding box's lowest corner, so extruding the
            // footprint by Height spans the same vertical range as the original solid.
            Plane = app.NewPlane(XYZ.BasisZ, boxMin);
            var faceProject = SolidOperationUtils.SolidProjectToFace(originalSolid, Plane, XYZ.BasisZ);            
            if (faceProject == null || faceProject.EdgeLoops.Size == 0)
            {
                return;
            }
            var curveLoopList = FaceUtils.FaceToCurveLoopList(faceProject);

            var geometryUtil = MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>();
            ProjectSolid = geometryUtil.CreateExtrusionGeometry(curveLoopList, XYZ.BasisZ, Height);
            if (ProjectSolid == null)
            {
                return;
            }
            var centerLineOnPlane = CurveUtils.ProjectToPlane(centerLine, Plane);
            var vector1 = centerLineOnPlane.GetEndPoint(1) - centerLineOnPlane.GetEndPoint(0);
            // vector2 is the horizontal normal to the projected center line. For a line running
            // along +X, X cross Z gives -Y.
            var vector2 = vector1.CrossProduct(XYZ.BasisZ).Normalize();
            foreach (IFace face in (IEnumerable<IFace>)ProjectSolid.Faces)
            {
                var faceCenterPointNormal = FaceUtils.GetFaceCenterPointNormal(face);
                // Only faces whose normal has almost no Z component (within 0.001) and that have
                // an edge parallel to the center line are classified; if several qualify on one
                // side, the last one seen is kept.
                if (!BMath.IsNotZero(faceCenterPointNormal.Z, 0.001) && FaceUtils.HasParallelEdge(face, centerLineOnPlane))
                {                    
                    double angle = faceCenterPointNormal.AngleTo(vector2);
                    // With the center line along +X, vector2 is -Y, so a face whose normal points
                    // toward +Y is more than 90 degrees away and is taken as the left face.
                    if (BMath.IsGreater(angle, Math.PI / 2, 1e-07))
                    {
                        LeftFace = face;
                    }
                    else
                    {
                        RightFace = face;
                    }
                }
            }

            //获取左右侧曲线
            var curveLoop = faceProject.EdgeLoops.GetItem(0);
            // Only the footprint's first edge loop is scanned. Each edge is matched by projecting
            // its midpoint (normalized parameter 0.5) onto a side face and accepting a distance
            // within 0.001.
            for (int i = 0; i < curveLoop.Size; i++)
            {
                IEdge edge = curveLoop.GetItem(i);
                ICurve edgeCurve = edge.AsCurve();
                var point = edgeCurve.Evaluate(0.5, true);
                if (LeftFace != null)
                {
                    var intres = LeftFace.Project(point);
                    if (intres != null && BMath.IsZero(intres.Distance, 0.001))
                    {
                        LeftCurve = edgeCurve;
                        // The stored curve is made unbound, so later use is not limited to the
                        // edge's end points.
                        LeftCurve.MakeUnbound();
                        // An edge matched to the left face is not tested against the right face.
                        continue;
                    }
                }

                if (RightFace != null)
                {
                    var intres = RightFace.Project(point);
                    if (intres != null && BMath.IsZero(intres.Distance, 0.001))
                    {
                        RightCurve = edgeCurve;
                        RightCurve.MakeUnbound();
                    }
                }
            }
        }
    }
}
