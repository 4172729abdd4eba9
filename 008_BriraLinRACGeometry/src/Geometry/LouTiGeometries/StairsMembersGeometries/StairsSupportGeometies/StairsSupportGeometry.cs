/*
 * Holds one stair support and reads its faces from a volume solid. A solid arrives through
 * SetBasePlane (the support's own VolumeSolid, or else Support), through AnalysisSupport (cut by a
 * plane), or through DealStairBySupport (trimmed by run and landing bottoms). Each of these paths
 * ends in analysisSupport, which sorts the faces into top, bottom, side and header lists. It also
 * rebuilds the side and bottom face solids and the footprint. The face lists stay null until one
 * of these paths has run.
 */
using System.Linq;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsSupportGeometies
{
    public class StairsSupportGeometry : BaseGeometryAnalysis,
        ILouTiZhiChengGeometry
    {
        private double _SettedSupportFrameDepth;

        private List<IFace> headerFaces, topFaces, bottomFaces, sideFaces;

        /// <summary>
        /// Holds at most one solid after an analysis, because analysisSupport clears the list
        /// before adding. It is empty before the first analysis.
        /// </summary>
        private readonly IList<ISolid> _sideFacesSolid = new List<ISolid>();

        private readonly IList<ISolid> _bottomFacesSolid = new List<ISolid>();


        public IList<IFace> StairsSupportsBottomFaces { get { return BottomFaces; } }

        public IList<IFace> StairsSupportsSideFaces { get { return SideFaces; } }
        public ISolid StairsSupportsFootprintSolid { get { return FootSolid; } }

        public ISolid StairsSupportsVolumeSolid
        {
            get { return VolumeSolid; }
        }

        public ISolid StairsSupportsSideFaceSolid
        {
            // Unions the stored side-face solids on every read; after an analysis this is a union
            // of a single solid.
            get { return AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(_sideFacesSolid.ToList(), BooleanOperationsType.Union); }
        }

        public ISolid StairsSupportsBottomFaceSolid
        {
            get { return AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(_bottomFacesSolid.ToList(), BooleanOperationsType.Union); }
        }

        public List<IFace> HeaderFaces
        {
            get { return headerFaces; }
            private set { headerFaces = value; }
        }

        public List<IFace> TopFaces
        {
            get { return topFaces; }
            private set { topFaces = value; }
        }

        public List<IFace> BottomFaces
        {
            get { return bottomFaces; }
            private set { bottomFaces = value; }
        }

        public List<IFace> SideFaces
        {
            get { return sideFaces; }
            private set { sideFaces = value; }
        }


        public StairsSupportGeometry(double supportFrameDepth)
        {
            this._SettedSupportFrameDepth = supportFrameDepth;
        }

        /// <summary>
        /// A support of a sketched stair (its parts set as it is made).
        /// </summary>
        public StairsSupportGeometry()
        {
        }

        /// <summary>
        /// The support's volume, and its plan below it.
        /// </summary>
        public ISolid VolumeSolid { get; set; }

        /// <summary>
        /// Set only by analysisSupport, and left null when the analysed volume is null.
        /// </summary>
        public ISolid FootSolid { get; private set; }

        #region 草图楼梯的支撑

        public double StepWidth { get; set; }

        /// <summary>
        /// The slab part of the support (its top and bottom carry the run and the landing), and the support
        /// under it.
        /// </summary>
        public ISolid TopAndBottomSolid { get; set; }

        public ISolid Support { get; set; }

        public double MortarThickness { get; set; }

        public StairsLandingGeometry PreStairsLanding { get; set; }

        public StairsLandingGeometry NextStairsLanding { get; set; }

        public NormalSketchRunGeometry PreStairsRunGeometry { get; set; }

        public NormalSketchRunGeometry NextStairsRunGeometry { get; set; }

        /// <summary>
        /// How far each face of the next run and of the next landing may lie from the support's and still
        /// meet it.
        /// </summary>
        public double NextStairsRunEachFaceDistance { get; set; }

        public double NextStairsLandingEachFaceDistance { get; set; }

        /// <summary>
        /// Reads the support (its own volume, else the support part) in the stair's frame.
        /// </summary>
        public void SetBasePlane(bool isMonolithic, PlaneType departure, RelatedReferenceFaceEnum outDirection)
        {
            // An existing VolumeSolid takes precedence, so Support is used only while VolumeSolid
            // is still null; once set, repeated calls re-read the same volume.
            VolumeSolid = VolumeSolid ?? Support;
            analysisSupport(VolumeSolid);
        }

        public void SetBasePlane(bool isMonolithic, PlaneType departure, RelatedReferenceFaceEnum outDirection, PlaneType arrival)
        {
            SetBasePlane(isMonolithic, departure, outDirection);
        }

        #endregion

        /// <summary>
        /// The support's faces read from its volume: tops turned up, bottoms turned down, sides the upright
        /// faces along its length, headers those at its ends; side and bottom faces also as thin solids,
        /// and its plan.
        /// </summary>
        private void analysisSupport(ISolid volume)
        {
            // A null volume yields empty face lists rather than null ones, so the later filters
            // and solid building still run.
            var faces = volume == null ? new List<IFace>() : volume.Faces.Cast<IFace>().ToList();
            var upright = faces.Where(f => f.FaceDirectionType == FaceDirectionType.ElevationDirection).ToList();
            var extents = volume == null ? XYZ.Zero : volume.GetExtents();
            // The longer horizontal extent picks the length axis, and a tie goes to X. For extents
            // (3, 1, 2) the length axis is X.
            var length = extents.X >= extents.Y ? XYZ.BasisX : XYZ.BasisY;
            TopFaces = faces.Where(f => f.FaceRole > 0).ToList();
            // Any face whose normal points down beyond the angle tolerance counts as bottom, so
            // sloped undersides are included. A normal with Z of -0.5 qualifies.
            BottomFaces = faces.Where(f => f.NormalPoint.Z < -Tolerance.Angle).ToList();
            // Upright faces whose normal is perpendicular to the length axis are sides. With X as
            // length, a normal (0, 1, 0) gives a dot product of 0, making a side, while (1, 0, 0)
            // gives 1, making a header.
            SideFaces = upright.Where(f => System.Math.Abs(f.NormalPoint.DotProduct(length)) < Tolerance.Angle).ToList();
            // Headers are every other upright face, including faces set at an angle to both axes.
            HeaderFaces = upright.Except(SideFaces).ToList();
            // Clearing first makes a re-analysis replace the earlier solids instead of piling them
            // up.
            _sideFacesSolid.Clear();
            _sideFacesSolid.Add(SolidtUtils.CreateSolid(SideFaces));
            _bottomFacesSolid.Clear();
            _bottomFacesSolid.Add(SolidtUtils.CreateSolid(BottomFaces));
            FootSolid = volume == null ? null : SolidtUtils.GetSolidFootprintWithValid(volume, Tolerance.Vertex, Tolerance.Angle, XYZ.BasisZ);
        }

        public void AnalysisSupport(ISolid solid, IPlane plane)
        {
            // The stored volume becomes the plane-cut solid, replacing any earlier one, and then
            // its faces are re-read.
            VolumeSolid = GeometryUtils.SolidCutDownByPlane(solid, plane);
            analysisSupport(VolumeSolid);
        }

        public void DealStairBySupport(StairsRunGeometries.BaseRunGeometry stairsRunGeometry, StairsLandingGeometry landingGeometry)
        {
            var allBottomFaces = stairsRunGeometry.RunBottomFaces.Concat(landingGeometry.LandingBottomFaces).ToList();
            // BottomFaces must be non-empty here, which requires a prior analysis of a volume with
            // down-facing faces.
            var downLowestZ = BottomFaces.Min(m => m.GetModelBoundingBox().Min.Z);
            // Goes on only if the support's lowest point is less than 100/304.8 (about 0.328)
            // above the lowest run or landing bottom. For example, 0.1 against 0.0 goes on, while
            // 0.5 against 0.0 returns unchanged.
            if (downLowestZ - allBottomFaces.Min(m => m.GetModelBoundingBox().Min.Z) < 100/304.8)
            {
                // Keeps bottom faces lying more than the same margin below the highest face
                // minimum. With minima 0, 0.2 and 3, the cut-off is 2.672, so the faces at 0 and
                // 0.2 remain.
                var upLowestZ = allBottomFaces.Max(m => m.GetModelBoundingBox().Min.Z);
                var filtedFaces = allBottomFaces.Where(m => m.GetModelBoundingBox().Min.Z < upLowestZ - 100/304.8).ToList();
                var unionedSolid = filtedFaces.Select(m => m.ConvertToSolid()).Where(m => m.Volume != 0).ToList();
                // With no solid left to cut with, the support stays as it was.
                if (unionedSolid.Count == 0)
                    return;
                double volume = 0;
                double size = 0;
                int index = 0;
                // Picks the solid with the largest body volume; the strict comparison lets the
                // first of equal volumes win.
                for (int i = 0; i < unionedSolid.Count; i++)
                {
                    if (GeometryUtils.SolidBodyVolume(unionedSolid[i]) > volume)
                    {

                        volume = GeometryUtils.SolidBodyVolume(unionedSolid[i]);
                        size = unionedSolid[i].BodySize();
                        index = i;
                    }
                }

                // The chosen solid and the support volume go through a Difference operation, with
                // the volume listed first.
                var intersectSolid =
                    AppCenter.DbInstance.BooleanOperationsUtils.CreateResult(
                        new List<ISolid>() {VolumeSolid, (unionedSolid[index])},
                        BooleanOperationsType.Difference);
                VolumeSolid = intersectSolid;
                // Re-reading the faces keeps the face lists, face solids and footprint in step
                // with the trimmed volume.
                analysisSupport(intersectSolid);
            }
        }
    }
}
