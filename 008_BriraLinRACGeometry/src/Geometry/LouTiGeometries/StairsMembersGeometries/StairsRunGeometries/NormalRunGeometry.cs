using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries
{
    /// <summary>
    /// A run of its own (a run element of the stair): its solid read into treads, risers, sides and
    /// soffit along the direction it climbs.
    /// </summary>
    public class NormalRunGeometry : BaseRunGeometry
    {
        public NormalRunGeometry(ISolid runSolid, XYZ runDirection)
        {
            RunSolid = runSolid;
            RunDirection = runDirection.Normalize();
        }

        /// <summary>
        /// The level direction the run climbs along.
        /// </summary>
        public XYZ RunDirection { get; set; }

        /// <summary>
        /// Sorts the run's faces: treads turned up, the soffit turned down, risers looking back down the run,
        /// sides looking across it; each kind is also made a solid of thin faces.
        /// </summary>
        public void AnalysisStairsRun()
        {
            var faces = RunSolid.Faces.Cast<IFace>().ToList();
            RunThreadFaces = faces.Where(f => f.FaceDirectionType == FaceDirectionType.Up).ToList();
            RunBottomFaces = faces.Where(f => f.NormalPoint.Z < -Tolerance.Angle).ToList();
            var upright = faces.Where(f => f.FaceDirectionType == FaceDirectionType.ElevationDirection).ToList();
            RunRiserFaces = upright.Where(f => ExtrusionAnalyzerServices.Looks(f, RunDirection.Negate(), Tolerance.Angle)).ToList();
            RunSideFaces = upright.Where(f => System.Math.Abs(f.NormalPoint.DotProduct(RunDirection)) < Tolerance.Angle).ToList();
            RunTopFacesSolid = FaceUtils.FaceToSolid(RunThreadFaces);
            RunBottomFacesSolid = FaceUtils.FaceToSolid(RunBottomFaces);
            RunRiserFacesSolid = FaceUtils.FaceToSolid(RunRiserFaces);
            RunSideFacesSolid = FaceUtils.FaceToSolid(RunSideFaces);
        }
    }
}
