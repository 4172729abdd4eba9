/*
 * Builds and holds the faces and solids of one stair beam, and merges them with run, landing,
 * monolithic and boundary geometry. The list-based AnalysisStairsBeam trims the faces of the beam
 * volume against run and landing points, guided by shared alignment flags, and lays extra beam
 * solids along align lines into alignBeamSolids. The dictionary-based overload then reads those
 * solids and folds them and the monolithic faces into the accumulated solids. It also builds one
 * new StairsBeamGeometry per offset group into the caller's results list. All steps share the
 * private face lists and solids, so call order decides what each later step sees, and Clear resets
 * that state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RAC.Geometry.Geometry.LiangGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using BriraLin.RvtWrapper.Core.DB;
using IPoint = BriraLin.RvtWrapper.Core.DB.XYZ;
namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsBeamGeometries
{
    public class StairsBeamGeometry : BaseGeometryAnalysis, ILouTiLiangGeometry
    {
        #region [Fields]


        /// <summary>
        /// Faces of the current volume kept as beam sides; each analysis step replaces the whole
        /// list rather than appending to it.
        /// </summary>
        private IList<IFace> sideFaces;
        private IList<IFace> bottomFaces;
        private IList<IFace> topFaces;
        /// <summary>
        /// Working volume: most analysis steps read their faces from it and then replace or grow
        /// it.
        /// </summary>
        private ISolid volumeSolid;
        private ISolid sideFaceSolid;
        private ISolid bottomFaceSolid;
        private ISolid topFaceSolid;

        /// <summary>
        /// Solids laid along align lines by CreateAlignBeamSolids. The list is created once in the
        /// parameterless constructor, which the element constructor chains to, and Clear only
        /// empties it; it is never replaced.
        /// </summary>
        private readonly IList<ISolid> alignBeamSolids;

        #endregion

        #region[Properties] [属性]

        public IList<IFace> StairsBeamsSideFaces
        {
            get { return sideFaces; }
            set { sideFaces = value; }

        }
        public IList<IFace> StairsBeamsBottomFaces
        {
            get { return bottomFaces; }
            set { bottomFaces = value; }

        }

        public IList<IFace> BeamTopFaces
        {
            get { return topFaces; }
            set { topFaces = value; }
        }

        public ISolid StairsBeamsVolumeSolid
        {
            get { return volumeSolid; }
            set { volumeSolid = value; }
        }

        public ISolid StairsBeamsSideFaceSolid
        {
            get { return sideFaceSolid; }
            set { sideFaceSolid = value; }
        }

        public ISolid StairsBeamsBottomFaceSolid
        {
            get { return bottomFaceSolid; }
            set { bottomFaceSolid = value; }
        }

        public ISolid StairsBeamsTopFaceSolid
        {
            get { return topFaceSolid; }
            set { topFaceSolid = value; }
        }


        /// <summary>
        /// Always null, so StairsBeamGeometries, which drops null solids, gets nothing from this
        /// beam for its footprint union.
        /// </summary>
        public ISolid StairsBeamsFootprintSolid
        {
            get { return null; }
        }

        #endregion
        public StairsBeamGeometry()
        {
            alignBeamSolids = new List<ISolid>();
        }

        /// <summary>
        /// The geometry of the beam element given.
        /// </summary>
        public StairsBeamGeometry(IElement beam)
            : this()
        {
            // Beam is only set here; the parameterless constructor leaves it null.
            Beam = beam;
        }

        /// <summary>
        /// Forgets the beam's faces and solids.
        /// </summary>
        public void Clear()
        {
            sideFaces = null;
            bottomFaces = null;
            topFaces = null;
            volumeSolid = null;
            sideFaceSolid = null;
            bottomFaceSolid = null;
            topFaceSolid = null;
            // The align-solid list is emptied in place because the field is readonly.
            alignBeamSolids.Clear();
        }

        /// <summary>
        /// The beam element (null for a beam laid by the analysis).
        /// </summary>
        public IElement Beam { get; private set; }

        /// <summary>
        /// The beam's volume cut to the boundary solid, and its bottom and side faces after the cut.
        /// </summary>
        private BeamExamination LengthAdjustmentToSolid(ISolid volume, IList<IBaseLiangGeometry> beams, ISolid boundarySolid)
        {
            // With no boundary the volume is used as is; otherwise only the part inside the
            // boundary is kept, so a beam reaching past the boundary is cut back to it.
            var cut = boundarySolid == null ? volume : GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(volume, boundarySolid, BooleanOperationsType.Intersect);
            // Faces are examined on the cut solid, so the bottom and side lists describe the
            // trimmed shape, not the original one.
            var faces = StairsShareMethod.ExaminationFaces(cut);
            return new BeamExamination
            {
                First = faces.Where(StairsShareMethod.IsBottomFace).ToList(),
                Second = faces.Where(face => face.IsSideFace()).ToList(),
                Third = cut
            };
        }

        /// <summary>
        /// The beam's face solids from its faces: sides, bottom and the top of its volume.
        /// </summary>
        private void AnalysisBeamSolid()
        {
            // Top faces are the volume faces with FaceRole above zero. sideFaces and bottomFaces
            // must already be set, as AnalysisBeamGroups does just before calling this.
            topFaces = StairsShareMethod.ExaminationFaces(volumeSolid).Where(face => face.FaceRole > 0).ToList();
            sideFaceSolid = SolidtUtils.CreateSolid(sideFaces);
            bottomFaceSolid = SolidtUtils.CreateSolid(bottomFaces);
            topFaceSolid = SolidtUtils.CreateSolid(topFaces);
        }

        /// <summary>
        /// A beam's faces and volume after its length is adjusted.
        /// </summary>
        private class BeamExamination
        {
            /// <summary>
            /// Bottom faces of the cut volume.
            /// </summary>
            public IList<IFace> First { get; set; }
            /// <summary>
            /// Side faces of the cut volume.
            /// </summary>
            public IList<IFace> Second { get; set; }
            /// <summary>
            /// The cut volume, or the uncut one when no boundary was given.
            /// </summary>
            public ISolid Third { get; set; }
        }

        #region [Methods]

        private void CreateAlignBeamSolids(IList<IBaseLiangGeometry> beams, double offset)
        {
            if (beams == null || beams.Count <= 0)
                return;
            // Points are grouped by key; below, each group is reduced to its first and last point,
            // which span one align segment.
            var allAlignSkewLinePoint = beams.getAllAlignSkewLinePoint2(offset);
            if (allAlignSkewLinePoint == null || allAlignSkewLinePoint.Count <= 0)
                return;
            foreach (var current in allAlignSkewLinePoint)
            {
                var xYZs = allAlignSkewLinePoint[current.Key].ToList<IPoint>();
                if (xYZs.Count < 2)
                    continue;
                var first = xYZs.First();
                var second = xYZs.Last();
                var length = first.DistanceTo(second);
                // Segments no longer than 3.0 / 304.8 (about 0.00984 model units) are skipped.
                if (length <= 3.0 / 304.8)
                    continue;
                // t is true when the first beam's BottomBeam is at most its TopBeam (2.1 and 2.4
                // give true); it is passed to both size adjustments.
                var t = beams[0].BottomBeam <= beams[0].TopBeam;
                var referenceStair = beams[0].GetReferenceStair();
                // Height starts from 0.204 and is adjusted by the reference stair's family type
                // name when there is one, else by the first beam's. Width starts from 0.15 and
                // always uses the first beam's family type name.
                var height = referenceStair == null ? ShareMethods.GetAdjustedBeamHight(0.204, BeamType.Beam, beams[0].FamilyTypeName, t) : ShareMethods.GetAdjustedBeamHight(0.204, BeamType.Beam, referenceStair.FamilyTypeName, t);
                var width = ShareMethods.GetAdjustedBeamHight(0.15, BeamType.Beam, beams[0].FamilyTypeName, t);
                var tangent = new Tangent(first, second);
                var beamCornerPoints = tangent.GetBeamCornerPoints(width, height, offset);
                // A segment whose corner points can't be built adds no solid; every other segment
                // adds one closed solid.
                if (beamCornerPoints == null)
                    continue;
                var item = CommonShareMethod.CreateClosedSolid(beamCornerPoints);
                alignBeamSolids.Add(item);
            }
        }

        private void AnalysisBeamGroups(Dictionary<double, IList<IBaseLiangGeometry>> beamGroups, ISolid boundarySolid, IList<StairsBeamGeometry> results)
        {
            if (beamGroups == null || beamGroups.Count <= 0)
                return;
            foreach (var current in beamGroups)
            {
                // Each offset key gets a fresh instance, so its faces and solids start empty and
                // its align solids come only from this group's beams.
                StairsBeamGeometry stairsBeamGeometry = new StairsBeamGeometry();
                // With a null landing and run, the face methods called inside return before
                // assigning any field, so this call can at most lay the group's align solids,
                // using the key as offset.
                stairsBeamGeometry.AnalysisStairsBeam(current.Value, null, null, current.Key);
                // Any failure in trimming or solid building drops only this group, silently; the
                // other groups are still added.
                try
                {
                    var examineResults = LengthAdjustmentToSolid(stairsBeamGeometry.StairsBeamsVolumeSolid, current.Value,
                        boundarySolid);
                    stairsBeamGeometry.StairsBeamsBottomFaces = examineResults.First;
                    stairsBeamGeometry.StairsBeamsSideFaces = examineResults.Second;
                    stairsBeamGeometry.StairsBeamsVolumeSolid = examineResults.Third;
                    // Runs after the three assignments above because it builds the face solids
                    // from those trimmed lists and from the cut volume.
                    stairsBeamGeometry.AnalysisBeamSolid();
                    results.Add(stairsBeamGeometry);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns without change when beams is empty or StairsShareMethod.AddLiangCount is zero or
        /// less. Otherwise it picks a face trimming from the alignment flags and from the
        /// BottomBeam of the first and last beam, then lays the align solids.
        /// </summary>
        public void AnalysisStairsBeam(IList<IBaseLiangGeometry> beams, StairsLandingGeometry landing, BaseRunGeometry run, double offset)
        {
            if (beams == null || beams.Count <= 0)
                return;
            if (StairsShareMethod.AddLiangCount <= 0)
            {
                return;
            }
            var bottomBeam = beams[0].BottomBeam;
            var bottomBeam2 = beams[beams.Count - 1].BottomBeam;
            var isLowerAllign = StairsShareMethod.IsLowerAllign;
            var isHigherAllign = StairsShareMethod.IsHigherAllign;
            // The higher-align flag is checked first, so it wins when both flags are set. With
            // higher align, first >= last (e.g. 3.0 and 2.5) trims by run ends and first < last
            // trims by landing. Lower align alone gives the reverse, and with neither flag no
            // faces are trimmed.
            if (isHigherAllign)
            {
                if (bottomBeam >= bottomBeam2)
                {
                    this.AnalysisFacesByRunEnds(landing, run);
                }
                else
                {
                    this.AnalysisFacesByLanding(landing, run);
                }
            }
            else
            {
                if (isLowerAllign)
                {
                    if (bottomBeam >= bottomBeam2)
                    {
                        this.AnalysisFacesByLanding(landing, run);
                    }
                    else
                    {
                        this.AnalysisFacesByRunEnds(landing, run);
                    }
                }
            }
            // Align solids are laid in every branch, including when neither flag is set.
            this.CreateAlignBeamSolids(beams, offset);
        }

        /// <summary>
        /// Trims the current volume's faces by where they touch the run top, run bottom and landing
        /// points, then rebuilds the volume from extended bottom faces.
        /// </summary>
        private void AnalysisFacesByRunEnds(StairsLandingGeometry landing, BaseRunGeometry run)
        {
            var beamFaces = StairsShareMethod.ExaminationFaces(StairsBeamsVolumeSolid);
            if (beamFaces == null || beamFaces.Count <= 0)
            {
                return;
            }
            if (run == null)
            {
                return;
            }
            // Faces with FaceRole above zero whose point1 or point2 lies within 0.001 of a run top
            // point.
            IList<IFace> collection = (from face in beamFaces
                                       where !(face.FaceRole <= 0)
                                       where GeometryUtils.PointIsInPoints(face.point1, run.StairsRunMembersTop, 0.001) || GeometryUtils.PointIsInPoints(face.point2, run.StairsRunMembersTop, 0.001)
                                       select face).ToList<IFace>();
            // Faces of any role that touch a run bottom point; collection3 applies the same test
            // to the landing points.
            IList<IFace> collection2 = (from face in beamFaces
                                        where GeometryUtils.PointIsInPoints(face.point1, run.StairsRunMembersBottom, 0.001) || GeometryUtils.PointIsInPoints(face.point2, run.StairsRunMembersBottom, 0.001)
                                        select face).ToList<IFace>();
            IList<IFace> collection3 = (from face in beamFaces
                                        where GeometryUtils.PointIsInPoints(face.point1, landing.LandingPoints, 0.001) || GeometryUtils.PointIsInPoints(face.point2, landing.LandingPoints, 0.001)
                                        select face).ToList<IFace>();
            // Side faces drop every face that touches the run top, run bottom or landing.
            sideFaces = (from face in beamFaces
                   where face.FaceRole > 0 || face.IsSideFace()
                   where !StairsShareMethod.IsFaceInFaces(face, collection)
                   where !StairsShareMethod.IsFaceInFaces(face, collection2)
                   where !StairsShareMethod.IsFaceInFaces(face, collection3)
                   select face).ToList<IFace>();
            // Bottom faces touching the landing are kept here; only faces at the run ends are
            // removed.
            bottomFaces = (from face in beamFaces
                   where StairsShareMethod.IsBottomFace(face)
                   where !StairsShareMethod.IsFaceInFaces(face, collection)
                   where !StairsShareMethod.IsFaceInFaces(face, collection2)
                   select face).ToList<IFace>();
            // The volume is rebuilt from the bottom faces as grown by ExtendBottomFaces on a clone
            // of the current volume; an empty bottom list makes ExtendBottomFaces return null.
            volumeSolid = CommonShareMethod.CreateVolume(this.ExtendBottomFaces(bottomFaces, StairsBeamsVolumeSolid.Clone()));
        }

        /// <summary>
        /// Works like AnalysisFacesByRunEnds except in which faces the bottom list drops.
        /// </summary>
        private void AnalysisFacesByLanding(StairsLandingGeometry landing, BaseRunGeometry run)
        {
            var beamFaces = StairsShareMethod.ExaminationFaces(StairsBeamsVolumeSolid);
            if (beamFaces == null || beamFaces.Count <= 0)
            {
                return;
            }
            if (run == null)
            {
                return;
            }
            IList<IFace> collection = (from face in beamFaces
                                       where !(face.FaceRole <= 0)
                                       where GeometryUtils.PointIsInPoints(face.point1, run.StairsRunMembersTop, 0.001) || GeometryUtils.PointIsInPoints(face.point2, run.StairsRunMembersTop, 0.001)
                                       select face).ToList<IFace>();
            IList<IFace> collection2 = (from face in beamFaces
                                        where GeometryUtils.PointIsInPoints(face.point1, run.StairsRunMembersBottom, 0.001) || GeometryUtils.PointIsInPoints(face.point2, run.StairsRunMembersBottom, 0.001)
                                        select face).ToList<IFace>();
            IList<IFace> collection3 = (from face in beamFaces
                                        where GeometryUtils.PointIsInPoints(face.point1, landing.LandingPoints, 0.001) || GeometryUtils.PointIsInPoints(face.point2, landing.LandingPoints, 0.001)
                                        select face).ToList<IFace>();
            sideFaces = (from face in beamFaces
                   where face.IsSideFace() || face.FaceRole > 0
                   where !StairsShareMethod.IsFaceInFaces(face, collection)
                   where !StairsShareMethod.IsFaceInFaces(face, collection2)
                   where !StairsShareMethod.IsFaceInFaces(face, collection3)
                   select face).ToList<IFace>();
            // Bottom faces touching the landing are removed and those touching a run bottom are
            // kept, the reverse of the run-ends case.
            bottomFaces = (from face in beamFaces
                   where StairsShareMethod.IsBottomFace(face)
                   where !StairsShareMethod.IsFaceInFaces(face, collection)
                   where !StairsShareMethod.IsFaceInFaces(face, collection3)
                   select face).ToList<IFace>();
            volumeSolid = CommonShareMethod.CreateVolume(this.ExtendBottomFaces(bottomFaces, StairsBeamsVolumeSolid.Clone()));
        }

        /// <summary>
        /// Works on this instance's current volume and folds in the monolithic faces, the align
        /// solids and the boundary. It then appends one trimmed geometry per beam group to results,
        /// which is created when not passed. The list-based overload must already have laid the
        /// align solids, or they add nothing here.
        /// </summary>
        public void AnalysisStairsBeam(Dictionary<double, IList<IBaseLiangGeometry>> beamGroups, StairsLandingGeometries.StairsLandingGeometries landings, StairsRunGeometries.StairsRunGeometries runs, MonlithicFaces monlithicFaces, ISolid boundarySolid, IList<StairsBeamGeometry> results = null)
        {
            if (results == null)
            {
                results = new List<StairsBeamGeometry>();
            }
            // Runs first because it may replace the volume and face lists that are read just
            // below.
            AnalysisMonolithicFaces(landings, runs, monlithicFaces);
            IList<IFace> list = StairsShareMethod.ExaminationFaces(StairsBeamsVolumeSolid);
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Every face whose direction type is not Up goes to the side list and every Up face to
            // the bottom list, so each face lands in exactly one list.
            sideFaces = (from face in list
                   where face.FaceDirectionType != FaceDirectionType.Up
                   select face).ToList<IFace>();
            bottomFaces = (from face in list
                   where face.FaceDirectionType == FaceDirectionType.Up
                   select face).ToList<IFace>();
            StairsBeamsSideFaceSolid = CommonShareMethod.CreateVolume(sideFaces);
            StairsBeamsBottomFaceSolid = CommonShareMethod.CreateVolume(bottomFaces);
            // bottomFaces was just set to a list, so UnionBeamSolids grows all four accumulators
            // here.
            UnionBeamSolids(StairsBeamsSideFaceSolid.Clone(), StairsBeamsBottomFaceSolid.Clone());
            foreach (var item in this.alignBeamSolids)
            {
                // Each align solid is passed as the beam solid with the boundary as the face
                // solid, so the boundary also enters the bottom, top and volume accumulators.
                this.UnionBeamSolids(item, boundarySolid);
            }
            foreach (var face in list)
            {
                // Each face's volume is united with the boundary and passed as both arguments,
                // which adds it to all four accumulators.
                var faceVolume = CommonShareMethod.CreateVolume(face.PointList);
                var unitedSolid = faceVolume.UnionSolid(boundarySolid.Clone());
                this.UnionBeamSolids(unitedSolid, unitedSolid.Clone());
            }
            // The groups are built only after this instance's accumulators are complete; each
            // group works on its own fresh instance.
            AnalysisBeamGroups(beamGroups, boundarySolid, results);
            if (results == null || results.Count <= 0)
            {
                return;
            }
            var t = new List<ISolid>();
            var first = (from solid in t
                         where solid != null
                         select solid).ToList<ISolid>().UinonSolid();
            if (first != null)
            {
                CommonShareMethod.ISl(results, first, BooleanOperationsType.Difference);
            }
        }

        /// <summary>
        /// Grows the accumulated solids by union, and a null beamSolid changes nothing. When
        /// bottomFaces is set, beamSolid joins the side solid and faceSolid joins both the bottom
        /// and top solids, each starting from a clone while still null. The volume always receives
        /// beamSolid united with faceSolid.
        /// </summary>
        private void UnionBeamSolids(ISolid beamSolid, ISolid faceSolid)
        {
            if (beamSolid != null)
            {
                if (bottomFaces != null)
                {
                    StairsBeamsSideFaceSolid = (StairsBeamsSideFaceSolid != null) ? StairsBeamsSideFaceSolid.UnionSolid(beamSolid) : beamSolid.Clone();
                    StairsBeamsBottomFaceSolid = (StairsBeamsBottomFaceSolid != null) ? StairsBeamsBottomFaceSolid.UnionSolid(faceSolid) : faceSolid.Clone();
                    StairsBeamsTopFaceSolid = (StairsBeamsTopFaceSolid != null) ? StairsBeamsTopFaceSolid.UnionSolid(faceSolid.Clone()) : faceSolid.Clone();
                }
                if (StairsBeamsVolumeSolid != null)
                {
                    StairsBeamsVolumeSolid = StairsBeamsVolumeSolid.UnionSolid(beamSolid.Clone().UnionSolid(faceSolid.Clone()));
                }
                else
                {
                    StairsBeamsVolumeSolid = beamSolid.Clone().UnionSolid(faceSolid.Clone());
                }
            }
        }

        /// <summary>
        /// Does nothing unless monlithicFaces and its Faces are present; otherwise it chooses faces
        /// by whether the landing has steps.
        /// </summary>
        private void AnalysisMonolithicFaces(StairsLandingGeometries.StairsLandingGeometries landings, StairsRunGeometries.StairsRunGeometries runs, MonlithicFaces monlithicFaces)
        {
            if (monlithicFaces != null && monlithicFaces.Faces != null)
            {
                var beamFaces = StairsShareMethod.ExaminationFaces(StairsBeamsVolumeSolid);
                // With no landing steps, sides come from the runs' elevation-direction faces.
                // Bottoms come from the monolithic faces facing the normal of the first
                // index-direction beam face, or else from the first face list, and tops are all
                // current beam faces.
                if (landings.StepCountOfLanding == 0)
                {
                    var indexDirctionType =
                        beamFaces.FirstOrDefault(
                            face => face.FaceDirectionType == FaceDirectionType.IndexDirction);
                    sideFaces =
                        StairsShareMethod.ExaminationFaces(
                            runs.FaceListByFaceDirection(FaceDirectionType.ElevationDirection)).ToList();
                    if (indexDirctionType != null)
                    {
                        bottomFaces =
                            StairsShareMethod.ExaminationFaces(
                                monlithicFaces.AllFacesInDirection(indexDirctionType.NormalPoint)).ToList();
                    }
                    else
                    {
                        bottomFaces = monlithicFaces.Faces.FirstOrDefault();
                    }
                    topFaces = StairsShareMethod.ExaminationFaces(beamFaces).ToList();
                }
                else
                {
                    // With landing steps, index faces, edge faces (or top faces when there is no
                    // edge list) and beam faces are pooled; the bottoms are the pooled faces that
                    // match the monolithic bottom beam faces.
                    List<IFace> list = new List<IFace>();
                    list.AddRange(StairsShareMethod.ExaminationFaces(monlithicFaces.IndexFaceList));
                    list.AddRange(monlithicFaces.EdgeFaceList == null ? StairsShareMethod.ExaminationFaces(monlithicFaces.TopFaceList) : StairsShareMethod.ExaminationFaces(monlithicFaces.EdgeFaceList));
                    list.AddRange(StairsShareMethod.ExaminationFaces(beamFaces));
                    StairsBeamGeometry geometry2 = this;
                    geometry2.StairsBeamsBottomFaces = (from list_ in list
                                                        where StairsShareMethod.IsFaceEqualBeamBottomFace(list_, monlithicFaces.BottomBeamFaces)
                                                        select list_).ToList<IFace>();
                    ISolid solid;
                    // Only when a volume can be built from the pool is it united with the first
                    // align solid. The sides then become the faces of that volume whose vertices
                    // match no bottom face.
                    if (StairsShareMethod.CreateVolumeAndJudgeSuccess(list, out solid))
                    {
                        StairsBeamGeometry geometry3 = this;
                        ISolid solid2 = (alignBeamSolids != null && alignBeamSolids.Count > 0) ? alignBeamSolids[0] : null;
                        ISolid solid3 = Gs.Unify.TryUnion2(solid, solid2);
                        geometry3.StairsBeamsVolumeSolid = ((solid3 != null) ? solid3 : null);
                        geometry3.StairsBeamsBottomFaceSolid = geometry3.StairsBeamsVolumeSolid.CreateSoildByUnionSolid();
                        list = StairsShareMethod.ExaminationFaces(geometry3.StairsBeamsVolumeSolid);
                        geometry3.StairsBeamsSideFaces = (from list_ in list
                                                          where !geometry3.StairsBeamsBottomFaces.Any(a1 => a1.VerticesEqual(list_))
                                                          select list_).ToList<IFace>();
                    }
                }
            }
        }

        /// <summary>
        /// Grows baseSolid by each face's translation solids plus their dynamic length adjustments,
        /// dropping nulls. It returns the faces of the grown solid, not the input faces, and
        /// returns null for null or empty input.
        /// </summary>
        private List<IFace> ExtendBottomFaces(IList<IFace> faces, ISolid baseSolid)
        {
            if (faces == null || faces.Count <= 0)
            {
                return null;
            }
            List<IFace> result = new List<IFace>();
            foreach (var face in faces)
            {
                IList<ISolid> collection = null;
                IList<ISolid> collection2 = null;
                // Every face is translated using the Z component of
                // StairsShareMethod.AddLiangLastLastDir2.
                StairsShareMethod.CaluatePrpFaceTranslation(face, StairsShareMethod.AddLiangLastLastDir2.Z, baseSolid, null, ref collection, out collection2);
                List<ISolid> list = new List<ISolid>(collection);
                list.AddRange(StairsShareMethod.AddDynamicLengthAdjust(list));
                var first = (from solid in list
                             where solid != null
                             select solid).ToList<ISolid>().UinonSolid();
                if (first != null)
                {
                    baseSolid = baseSolid.UnionSolid(first);
                }
                // The result is recomputed after each face, so the final pass holds the faces of
                // the fully grown solid.
                result = StairsShareMethod.ExaminationFaces(baseSolid);
            }
            return result;
        }

        #endregion
    }
}
