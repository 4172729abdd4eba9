/*
 * Splits a stair landing's solid into top, bottom and side faces, and builds solids from those
 * face sets in the landing's own frame. AnalysisStairsLanding(IList) joins the members' solids
 * into LandingSolid, then PrepareAnalysisData gets the monolithic solids, may add a copy shifted
 * by a vertex tolerance, picks a footprint, derives Transform and sorts the faces. When exactly
 * two faces classify along the up axis, they are taken as top and bottom and also give the landing
 * direction. Otherwise side faces are found across the landing, and AnalysisTopFace and
 * AnalysisBottomFace search downward and upward from the first side face, reporting faces through
 * callbacks. The face lists, the direction fields and Transform are shared state that each
 * analysis rewrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using Curve = BriraLin.RvtWrapper.Core.DB.ICurve;
using CurveLoop = BriraLin.RvtWrapper.Core.DB.ICurveLoop;
using Line = BriraLin.RvtWrapper.Core.DB.ILine;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries {
  /// <summary>
  /// Holds the result of one landing analysis: the face lists, face-set solids and Transform are
  /// filled by AnalysisStairsLanding(IList), while the sketch-stair properties further down are not
  /// computed by any method here.
  /// </summary>
  public class StairsLandingGeometry : BaseGeometryAnalysis {
    /// <summary>
    /// Each PrepareAnalysisData run replaces these with fresh lists, so a list handed out earlier
    /// keeps its old faces.
    /// </summary>
    private List<IFace> _landingSideFaces = new List<IFace>();
    private List<IFace> _landingTopFaces = new List<IFace>();
    private List<IFace> _landingBottomFaces = new List<IFace>();

    private ISolid _landingSolid;
    private ISolid _landingSideFacesSolid;
    private ISolid _landingTopFacesSolid;
    private ISolid _landingBottomFacesSolid;
    private ISolid _landingFootprintSolid;

    private ITransform _transForm;

    private readonly ISolid _opening;
    private readonly IPlane _footprintPlane;
    private readonly IList<ISolid> _monolithicSolids;
    /// <summary>
    /// Copies of every solid PrepareAnalysisData ends with, including any shifted copy; it is
    /// cleared at the start of each run so a repeated analysis does not pile up entries.
    /// </summary>
    private readonly IList<ISolid> _runMonolithicSolids = new List<ISolid>();
    private double? _bottomLevel = null;
    private double? _topLevel = null;

    /// <summary>
    /// Overwritten by SetBasePlane, by the run-based AnalysisStairsLanding, and by
    /// PrepareAnalysisData when the landing classifies into exactly two faces.
    /// </summary>
    private XYZ _landingDirection = new XYZ();
    public List<IFace> LandingSideFaces { get { return this._landingSideFaces; } private set { this._landingSideFaces = value; } }

    public List<IFace> LandingTopFaces { get { return this._landingTopFaces; } private set { this._landingTopFaces = value; } }

    public List<IFace> LandingBottomFaces { get { return this._landingBottomFaces; } private set { this._landingBottomFaces = value; } }

    public ISolid LandingSolid { get { return this._landingSolid; } set { this._landingSolid = value; } }

    public ISolid LandingFootprintSolid { get { return this._landingFootprintSolid; } set { this._landingFootprintSolid = value; } }

    public ISolid LandingSideFacesSolid { get { return this._landingSideFacesSolid; } set { this._landingSideFacesSolid = value; } }

    public ISolid LandingTopFacesSolid { get { return this._landingTopFacesSolid; } set { this._landingTopFacesSolid = value; } }

    public ISolid LandingBottomFacesSolid { get { return this._landingBottomFacesSolid; } set { this._landingBottomFacesSolid = value; } }

    public ITransform Transform { get { return this._transForm; } private set { this._transForm = value; } }

    public double BottomLevel { get; }
    public double TopLevel { get; }

    public XYZ LandingDirection { get { return this._landingDirection; } set { this._landingDirection = value; } }

    // The landing's top looks up; its faces are first sought across it (along X) until its direction is read.
    private readonly XYZ _landingTopDir = XYZ.BasisZ;
    /// <summary>
    /// With the initial X, the side-face search in PrepareAnalysisData looks along X × Z = (0, -1,
    /// 0); once the two-face case sets this to the landing direction, later analyses on the same
    /// object use that cross product instead.
    /// </summary>
    private XYZ _landingFacesDir = XYZ.BasisX;

    /// <summary>
    /// The corners of the landing's faces (none before it is analysed).
    /// </summary>
    public IList<XYZ> LandingPoints {
      // Faces share corners, so a corner appears once for each face that lists it; an empty list
      // comes back while LandingSolid is null, as it is after the run-based analysis.
      get { return this._landingSolid == null ? new List<XYZ>() : this._landingSolid.Faces.Cast<IFace>().SelectMany(f => f.PointList).ToList(); }
    }

    /// <summary>
    /// The landing's faces by the part of a landing they belong to (landing, slab with stringer, its
    /// opening), for an export that keeps them apart.
    /// </summary>
    public IDictionary<string, IList<IFace>> StairsLandingStairsLandingFaces { get; } = new Dictionary<string, IList<IFace>>();
    public IDictionary<string, IList<IFace>> StairsLandingStairsBanWithStringerFaces { get; } = new Dictionary<string, IList<IFace>>();
    public IDictionary<string, IList<IFace>> StairsLandingStairsBanWithStringerOpeningFaces { get; } = new Dictionary<string, IList<IFace>>();

    #region 草图楼梯的平台

    /// <summary>
    /// A landing of a sketched stair: the solids of the runs it joins, its step's solid, how far it stands
    /// back at its start and end, whether it is closed, its mortar, its top faces and its runs.
    /// </summary>
    public StairsLandingGeometry() {
    }

    public List<ISolid> AllRunSolid { get; set; }
    public ISolid StepSolid { get; set; }
    public double StartBackOff { get; set; }
    public double EndBackOff { get; set; }
    public bool GeometryIsClose { get; set; }
    public double MortarThickness { get; set; }
    public List<IFace> AllTopFaces { get; set; }
    public NormalSketchRunGeometry StairsArrivalRunGeometry { get; set; }
    public NormalSketchRunGeometry StairsDepartureRunGeometry { get; set; }

    /// <summary>
    /// Takes the direction the stair leaves the landing by as the landing's direction.
    /// </summary>
    public void SetBasePlane(bool isMonolithic, PlaneType departure, RelatedReferenceFaceEnum outDirection, PlaneType arrival) {
      // The direction comes from the departure plane type through ToDirection and replaces any
      // direction an earlier analysis set.
      this.LandingDirection = departure.ToDirection();
    }

    #endregion

    /// <summary>
    /// The landing's solid: the members' solids joined.
    /// </summary>
    private void UnionMonolithicSolids(IList<StairsMemberInfo> monolithicSolids) {
      // UnionSolids joins all member solids into one; PrepareAnalysisData reads it back from
      // LandingSolid, so this must run first.
      this.LandingSolid = monolithicSolids.Select(m => m.Solid).UnionSolids();
    }

    /// <summary>
    /// Needs LandingSolid set and GetMonolithicSolids to yield at least one solid, since list[0] is
    /// read throughout. list[0] is the landing body; a shifted copy is either appended after it or
    /// inserted before it, and in the latter case the copy becomes list[0] and so the final
    /// LandingSolid.
    /// </summary>
    private void PrepareAnalysisData() {
      this._runMonolithicSolids.Clear();
      ExtrusionAnalyzerServices.GetMonolithicSolids(new[] { this.LandingSolid },
          Tolerance.Vertex,
          Tolerance.Angle,
          out IList<ISolid> list);

      // The count of faces classified along the up axis picks the branch: fewer than two tries the
      // copy one vertex tolerance downward, two or more tries it upward.
      ExtrusionAnalyzerServices.FaceClassification(list[0], this._landingTopDir, Tolerance.Angle, out IList<IFace> faces);
      if (faces.Count < 2) {
        ISolid solid = SolidtUtils.Copy(list[0]);
        // Shifting the copy down by Tolerance.Vertex and asking IsConnectedSolid checks whether
        // the body still touches its slightly moved twin; if it does, the twin is kept after it.
        SolidtUtils.Translate(ref solid, this._landingTopDir.Negate(), Tolerance.Vertex);
        bool shouldAppend = SolidtUtils.IsConnectedSolid(list[0], solid);
        if (shouldAppend) {
          list.Add(solid);
        } else {
          // Moves the copy back onto the original so the face count below is read unshifted; 10
          // faces is the threshold between appending the copy and putting it first. In both
          // outcomes the copy is moved down again before it is stored.
          SolidtUtils.Translate(ref solid, this._landingTopDir, Tolerance.Vertex);
          ExtrusionAnalyzerServices.FaceClassification(solid,
              this._landingTopDir,
              Tolerance.Angle,
              out IList<IFace> faces2);
          if (faces2.Count < 10) {
            SolidtUtils.Translate(ref solid, this._landingTopDir.Negate(), Tolerance.Vertex);
            list.Add(solid);
          } else {
            SolidtUtils.Translate(ref solid, this._landingTopDir.Negate(), Tolerance.Vertex);
            list.Insert(0, solid);
          }
        }
      } else {
        // Same test as above but upward: the copy is shifted up by Tolerance.Vertex and kept after
        // the original when it is still connected.
        ISolid solid = SolidtUtils.Copy(list[0]);
        SolidtUtils.Translate(ref solid, this._landingTopDir, Tolerance.Vertex);
        if (SolidtUtils.IsConnectedSolid(list[0], solid)) {
          list.Add(solid);
        } else {
          // Back at the original position for the face count. Under 10 faces the copy goes up
          // again and is appended; otherwise it takes one more step down, ending one tolerance
          // below the original, and is inserted first.
          SolidtUtils.Translate(ref solid, this._landingTopDir.Negate(), Tolerance.Vertex);
          ExtrusionAnalyzerServices.FaceClassification(solid,
              this._landingTopDir,
              Tolerance.Angle,
              out IList<IFace> faces3);
          if (faces3.Count < 10) {
            SolidtUtils.Translate(ref solid, this._landingTopDir, Tolerance.Vertex);
            list.Add(solid);
          } else {
            SolidtUtils.Translate(ref solid, this._landingTopDir.Negate(), Tolerance.Vertex);
            list.Insert(0, solid);
          }
        }
      }
      foreach (var item in list) {
        this._runMonolithicSolids.Add(SolidtUtils.Copy(item));
      }
      // The footprint falls back in three steps, taking the first that IsAvailableSolid reports as
      // available: GetSolidFootprint2 with the base SolidValid setting, then
      // GetSolidFootprintWithValid, then a copy of list[0] itself.
      ISolid solidFootprint = SolidtUtils.GetSolidFootprint2(list[0], Tolerance.Vertex, Tolerance.Angle, this._landingTopDir, base.SolidValid);
      SolidtUtils.IsAvailableSolid(solidFootprint, out bool footprintAvailable, out bool footprintValid);
      if (footprintAvailable) {
        this.LandingFootprintSolid = SolidtUtils.Copy(solidFootprint);
      } else {
        ISolid solidFootprintWithValid = SolidtUtils.GetSolidFootprintWithValid(list[0], Tolerance.Vertex, Tolerance.Angle, this._landingTopDir);
        SolidtUtils.IsAvailableSolid(solidFootprintWithValid, out bool validFootprintAvailable, out bool validFootprintValid);
        if (validFootprintAvailable) {
          this.LandingFootprintSolid = SolidtUtils.Copy(solidFootprintWithValid);
        } else {
          this.LandingFootprintSolid = SolidtUtils.Copy(list[0]);
        }
      }
      // Transform is read from the footprint while it is still in model coordinates; it must come
      // before the footprint is mapped by Transform.Inverse further down, or the frame would be
      // built from geometry already made local.
      this.Transform = SolidtUtils.GetCoordinateStairs(this.LandingFootprintSolid, this._landingTopDir);
      // Classified again on list[0], because the shifted copy may now sit in front of the
      // original.
      ExtrusionAnalyzerServices.FaceClassification(list[0], this._landingTopDir, Tolerance.Angle, out faces);
      if (faces.Count == 2) {
        // An edge whose midpoint tangent lies flat (dot with up ≈ 0) is keyed by its length, any
        // other edge by 0, and ascending order takes the smallest key. A non-flat edge therefore
        // wins if the top face has one; if every edge is flat, the shortest is taken, e.g. flat
        // edges of 4 and 1.5 give 1.5.
        Line line = faces[0].GetEdgesAsCurveLoops().SelectMany((CurveLoop m) => m).OrderBy(delegate (Curve m) {
          bool t = Tolerance.IsSameValue(m.ComputeDerivatives(0.5, false).BasisX.Normalize().DotProduct(this._landingTopDir), 0.0, Tolerance.Angle);
          double result;
          if (t) {
            result = m.Length;
          } else {
            result = 0.0;
          }
          return result;
        }).First<Curve>() as Line;
        // The top face normal crossed with the chosen edge gives a direction perpendicular to
        // both; for a normal (0,0,1) and an edge along (0,1,0), Z × Y = (-1,0,0).
        this._landingDirection = (faces[0].FaceNormal().CrossProduct(line.Direction)).Normalize();
        this._landingFacesDir = this._landingDirection;
        this.LandingSideFaces = new List<IFace>();
        this.LandingTopFaces = new List<IFace>();
        this.LandingBottomFaces = new List<IFace>();
        // The side list gets both faces, while top gets faces[0] and bottom gets faces[1], so in
        // this case the side list holds the same two faces.
        this.LandingSideFaces.AddRange(faces);
        this.LandingTopFaces.Add(faces[0]);
        this.LandingBottomFaces.Add(faces[1]);
      } else {
        ExtrusionAnalyzerServices.FindFace(list[0],
            this._landingFacesDir.CrossProduct(this._landingTopDir),
            Tolerance.Angle,
            out faces);
        this.LandingSideFaces = new List<IFace>();
        this.LandingSideFaces.AddRange(faces);
        List<IFace> allFindedFaces = new List<IFace>();
        // Both callbacks of each search feed one list, so faces a search reports as bottom faces
        // also end up in LandingTopFaces (or LandingBottomFaces for the upward search).
        // Enumerable.First throws when the side search found no face.
        AnalysisTopFace(this._landingSideFaces.First(),
            list[0],
            delegate (List<IFace> m) { allFindedFaces.AddRange(m); },
            delegate (IFace m) { allFindedFaces.Add(m); });
        List<IFace> allFindedFaces2 = new List<IFace>();
        AnalysisBottomFace(this._landingSideFaces.First(),
            list[0],
            delegate (List<IFace> m) { allFindedFaces2.AddRange(m); },
            delegate (IFace m) { allFindedFaces2.Add(m); });
        this.LandingTopFaces = new List<IFace>();
        this.LandingTopFaces.AddRange(allFindedFaces);
        this.LandingBottomFaces = new List<IFace>();
        this.LandingBottomFaces.AddRange(allFindedFaces2);
      }
      // The landing solid becomes whichever solid ended in front, which after an insert is the
      // shifted copy.
      this.LandingSolid = list[0];
      // The footprint and the three face-set solids are all mapped by the inverse transform, so
      // they are expressed in the frame Transform defines rather than in model coordinates.
      this.LandingFootprintSolid = SolidtUtils.TransformSolid(this.LandingFootprintSolid, this.Transform.Inverse);
      this.LandingSideFacesSolid = SolidtUtils.CreateSolid(this.LandingSideFaces);
      this.LandingSideFacesSolid = SolidtUtils.TransformSolid(this.LandingSideFacesSolid, this.Transform.Inverse);
      this.LandingTopFacesSolid = SolidtUtils.CreateSolid(this.LandingTopFaces);
      this.LandingTopFacesSolid = SolidtUtils.TransformSolid(this.LandingTopFacesSolid, this.Transform.Inverse);
      this.LandingBottomFacesSolid = SolidtUtils.CreateSolid(this.LandingBottomFaces);
      this.LandingBottomFacesSolid = SolidtUtils.TransformSolid(this.LandingBottomFacesSolid, this.Transform.Inverse);
    }

    /// <summary>
    /// Keeps only the given transform; the list-based AnalysisStairsLanding replaces it with one
    /// derived from the footprint.
    /// </summary>
    public StairsLandingGeometry(ITransform transForm) {
      this.Transform = transForm;
    }

    /// <summary>
    /// Stores the solid directly as the landing solid without analysis, so LandingPoints can be
    /// read at once.
    /// </summary>
    public StairsLandingGeometry(ISolid solid, double thickness) {
      this._landingSolid = solid;
    }

    /// <summary>
    /// Null or empty input throws Exceptions.ApiUsage before any state changes; otherwise the
    /// members are joined and the whole face analysis runs, rewriting faces, solids, Transform and,
    /// in the two-face case, the direction.
    /// </summary>
    public void AnalysisStairsLanding(IList<StairsMemberInfo> monolithicSolids) {
      if (monolithicSolids == null) {
        throw Exceptions.ApiUsage;
      }
      if (monolithicSolids.Count == 0) {
        throw Exceptions.ApiUsage;
      }
      UnionMonolithicSolids(monolithicSolids);
      this.PrepareAnalysisData();
    }

    /// <summary>
    /// Derives only the direction from the run's axes and clears LandingSolid, leaving the face
    /// lists and Transform as they were.
    /// </summary>
    public void AnalysisStairsLanding(MonolithicRunGeometry stairRunGeometry) {
      if (stairRunGeometry == null) {
        throw Exceptions.ApiUsage;
      }
      XYZ bottomSideDirection = stairRunGeometry.BottomSideDirection;
      XYZ sideDirection = stairRunGeometry.SideDirection;
      XYZ topDirection = stairRunGeometry.ExtrusionAxis;
      this.LandingSolid = null;
      this.LandingDirection = this.AnalysisLandingDirection(topDirection, bottomSideDirection, sideDirection);
    }

    /// <summary>
    /// Returns top × (−side), normalized. With top (0,0,1) and side (1,0,0), −side is (−1,0,0) and
    /// Z × (−X) = (0,−1,0).
    /// </summary>
    private XYZ AnalysisLandingDirection(XYZ topDirection, XYZ bottomSideDirection, XYZ sideDirection) {
      XYZ xyz = sideDirection;
      XYZ c = xyz.Negate();
      return topDirection.CrossProduct(c).Normalize();
    }

    /// <summary>
    /// One candidate is reported as is, with directFace as its bottom; an empty list reports
    /// nothing. With several, a copy of the solid is moved downward until a face is hit. No hit
    /// falls back to reporting all candidates; a hit splits the moved solid into volumes and
    /// reports, for each volume, its own downward faces plus those pointed to from the other
    /// volumes.
    /// </summary>
    private void BoundingBoxUntilTopFace(IFace directFace,
        List<IFace> directFaces,
        ISolid solid,
        Action<List<IFace>> analysisValidFace,
        Action<IFace> analysisValidBottomFace) {
      if (directFaces.Count == 1) {
        analysisValidFace(directFaces);
        analysisValidBottomFace(directFace);
      } else {
        if (directFaces.Count > 1) {
          SolidtUtils.MoveBottomUntilFaceEdge(solid, this._landingTopDir, Tolerance.Vertex, out Curve curve, out Curve curve2);
          IFace iFace = ExtrusionAnalyzerServices.IsPointedMoveFace(SolidtUtils.Copy(solid),
              this._landingTopDir.Negate(),
              directFace,
              base.XyTolerance,
              base.ZTolerance,
              out ISolid solid2);
          if (iFace == null) {
            analysisValidFace(directFaces);
            analysisValidBottomFace(directFace);
          } else {
            ExtrusionAnalyzerServices.FindFace(solid2, this._landingFacesDir, Tolerance.Angle, out IList<IFace> solidFaces);
            IList<ISolid> list = SolidtUtils.SplitVolumes(solid2);
            foreach (ISolid solid3 in list) {
              // For each other volume, each of this volume's downward faces is projected onto it;
              // the non-null results are flattened into one list.
              List<IFace> list4 = (from otherSolid in list.Except(new List<ISolid>() { solid3 }).ToList()
                                   select
                                   (from
                                    face
                                        in
                                    ExtrusionAnalyzerServices.IsPointedFace(solid3, this._landingTopDir.Negate(), null)
                                    select ExtrusionAnalyzerServices.IsPointedFace(otherSolid, this._landingTopDir.Negate(), face)
                                           into m
                                           where m != null
                                           select m).ToList()).SelectMany(m => m).SelectMany(m => m).ToList<IFace>();
              list4.AddRange(ExtrusionAnalyzerServices.IsPointedFace(solid3, this._landingTopDir.Negate(), null));
              if (list4.Count > 0) {
                analysisValidFace(list4.ToList<IFace>());
                foreach (ISolid solid4 in list) {
                  ExtrusionAnalyzerServices.IsPointedFace(solid4, this._landingTopDir, iFace);
                }
              }
            }
            ExtrusionAnalyzerServices.IsPointedFace(solid2, this._landingTopDir.Negate(), null);
          }
        }
      }
    }

    /// <summary>
    /// Starts the downward search along the default up axis.
    /// </summary>
    private void AnalysisTopFace(IFace bottomFace, ISolid solid, Action<List<IFace>> analysisValidFace, Action<IFace> analysisValidBottomFace) {
      this.AnalysisTopFace(bottomFace, solid, this._landingTopDir, analysisValidFace, analysisValidBottomFace);
    }

    /// <summary>
    /// Cuts the solid by what directFace points at against findDirection, then looks at the cut's
    /// downward faces. The first downward face that overlaps directFace ends the search with all of
    /// them. Otherwise the first face with neighbours and a non-empty projection reports that
    /// projection, and a neighbour parallel to it can add that face as a bottom face.
    /// </summary>
    private void AnalysisTopFace(IFace directFace, ISolid solid, XYZ findDirection, Action<List<IFace>> analysisValidFace,
        Action<IFace> analysisValidBottomFace) {
      ExtrusionAnalyzerServices.IsPointedAllFace(solid, findDirection.Negate(), directFace, out ISolid solid2);
      ExtrusionAnalyzerServices.FindFacesFromDir(solid2, out IList<IFace> faces, out IList<IFace> sides, out IList<IFace> bottoms);
      ExtrusionAnalyzerServices.FindFace(solid2, this._landingTopDir.Negate(), Tolerance.Angle, out IList<IFace> faces2);
      if (faces2.Count == 0) {
        this.BoundingBoxUntilTopFace(directFace, faces2.ToList(), solid, analysisValidFace, analysisValidBottomFace);
      } else {
        bool resolved = false;
        // Only the first face that resolves the search is used. Both exits set resolved, so the
        // recursion below happens only when no face resolved it.
        foreach (IFace face in faces2) {
          bool related = ExtrusionAnalyzerServices.CheckFaceRelation(directFace,
              face,
              this._landingTopDir.Negate(),
              base.XyTolerance,
              base.ZTolerance,
              out ExtrusionFaceRelation extrusionFaceRelation);
          if (related && (extrusionFaceRelation & ExtrusionFaceRelation.FaceOverlap) > ExtrusionFaceRelation.None) {
            analysisValidFace(faces2.ToList());
            analysisValidBottomFace(directFace);
            resolved = true;
            break;
          }
          // FaceNextFaces gives the face's neighbours among the faces found on the cut; a face
          // without neighbours passes the loop on to the next downward face.
          if (ExtrusionAnalyzerServices.FaceNextFaces(solid2, face, faces, out List<IFace> list)) {
            ExtrusionAnalyzerServices.IsPointedFace(solid2, this._landingTopDir.Negate(), face, out List<IFace> list2);
            // An empty projection, or one whose first entry is null, skips this face without
            // resolving the search.
            if (list2.Count == 0 || list2[0] == null) {
              continue;
            }
            analysisValidFace(list2.ToList<IFace>());
            bool parallelMatched = false;

            List<IFace> list3 = new List<IFace>();
            // directFace is reported as the bottom before the neighbour scan, so it is reported
            // even when a parallel neighbour is found afterwards.
            analysisValidBottomFace(directFace);
            foreach (IFace iface in list) {
              bool neighbourRelated = ExtrusionAnalyzerServices.CheckFaceRelation(iface,
                  face,
                  this._landingTopDir.Negate(),
                  base.XyTolerance,
                  base.ZTolerance,
                  out ExtrusionFaceRelation extrusionFaceRelation2);
              // Neighbours that coincide with or overlap the face are skipped; only one that
              // IsParallel links back to the face through list3 counts as a match.
              if (neighbourRelated && (extrusionFaceRelation2 & (ExtrusionFaceRelation.FaceSame | ExtrusionFaceRelation.FaceOverlap)) > ExtrusionFaceRelation.None) {
                continue;
              }
              if (ExtrusionAnalyzerServices.IsParallel(face, solid2, iface, ref list3, base.XyTolerance, base.ZTolerance)) {
                if (list3.Contains(face)) {
                  analysisValidBottomFace(face);
                  analysisValidFace(list3.ToList<IFace>());
                  parallelMatched = true;
                  break;
                }
              }
            }
            if (parallelMatched) {
              // After a parallel match, the face is also reported on its own when ExtrusionUtils
              // accepts it as a valid downward face.
              if (ExtrusionUtils.IsValidFace(face, this._landingTopDir.Negate(), base.XyTolerance, base.ZTolerance)) {
                analysisValidFace(new List<IFace>() { face });
              }
            }
            resolved = true;
            break;
          }
        }
        if (!resolved) {
          // Repeats on the cut solid rather than the input, and with the default up axis rather
          // than findDirection.
          this.AnalysisTopFace(directFace, solid2, analysisValidFace, analysisValidBottomFace);
        }
      }
    }

    /// <summary>
    /// Starts the upward search along the default up axis.
    /// </summary>
    private void AnalysisBottomFace(IFace topFace, ISolid solid, Action<List<IFace>> analysisValidFace, Action<IFace> analysisValidBottomFace) {
      this.AnalysisBottomFace(topFace, solid, this._landingTopDir, analysisValidFace, analysisValidBottomFace);
    }

    /// <summary>
    /// Mirror of BoundingBoxUntilTopFace with the directions swapped: the solid is moved upward,
    /// and the volumes are compared by their upward faces.
    /// </summary>
    private void BoundingBoxUntilBottomFace(IFace directFace, List<IFace> directFaces, ISolid solid,
        Action<List<IFace>> analysisValidFace, Action<IFace> analysisValidBottomFace) {
      if (directFaces.Count == 1) {
        analysisValidFace(directFaces);
        analysisValidBottomFace(directFace);
      } else {
        if (directFaces.Count > 1) {
          SolidtUtils.MoveBottomUntilFaceEdge(solid, this._landingTopDir.Negate(), Tolerance.Vertex, out Curve curve, out Curve curve2);
          IFace iFace = ExtrusionAnalyzerServices.IsPointedMoveFace(SolidtUtils.Copy(solid),
              this._landingTopDir,
              directFace,
              base.XyTolerance,
              base.ZTolerance,
              out ISolid solid2);
          if (iFace == null) {
            analysisValidFace(directFaces);
            analysisValidBottomFace(directFace);
          } else {
            ExtrusionAnalyzerServices.FindFace(solid2, this._landingFacesDir, Tolerance.Angle, out IList<IFace> solidFaces);
            IList<ISolid> list = SolidtUtils.SplitVolumes(solid2);
            using (IEnumerator<ISolid> enumerator = list.GetEnumerator()) {
              while (enumerator.MoveNext()) {
                ISolid solid3 = enumerator.Current;
                List<IFace> list3 =
                    (from otherSolid in list.Except(new List<ISolid>() { solid3 }).ToList()
                     select
                     (from face in ExtrusionAnalyzerServices.IsPointedFace(solid3, this._landingTopDir, null)
                      select ExtrusionAnalyzerServices.IsPointedFace(otherSolid, this._landingTopDir, face)
                                     into m
                                     where m != null
                                     select m).ToList()).SelectMany(m => m).SelectMany(m => m).ToList<IFace>();
                list3.AddRange(ExtrusionAnalyzerServices.IsPointedFace(solid3, this._landingTopDir, null));
                if (list3.Count > 0) {
                  analysisValidFace(list3.ToList<IFace>());
                  foreach (ISolid solid4 in list) {
                    ExtrusionAnalyzerServices.IsPointedFace(solid4, this._landingTopDir, iFace);
                  }
                }
              }
            }
            ExtrusionAnalyzerServices.IsPointedFace(solid2, this._landingTopDir, null);
          }
        }
      }
    }

    /// <summary>
    /// Upward counterpart of AnalysisTopFace. The candidates here are not the upward faces
    /// themselves but what each of them points to upward; these are checked against directFace for
    /// overlap, and against their neighbours for a parallel match.
    /// </summary>
    private void AnalysisBottomFace(IFace directFace, ISolid solid, XYZ findDirection, Action<List<IFace>> analysisValidFace,
        Action<IFace> analysisValidBottomFace) {
      ExtrusionAnalyzerServices.IsPointedAllFace(solid, findDirection, directFace, out ISolid solid2);
      ExtrusionAnalyzerServices.FindFacesFromDir(solid2, out IList<IFace> faces, out IList<IFace> sides, out IList<IFace> bottoms);
      ExtrusionAnalyzerServices.FindFace(solid2, this._landingTopDir, Tolerance.Angle, out IList<IFace> faces2);
      if (faces2.Count == 0) {
        this.BoundingBoxUntilBottomFace(directFace, faces2.ToList(), solid, analysisValidFace, analysisValidBottomFace);
      } else {
        // Each upward face is projected along up with the vertex tolerance, and the results are
        // flattened with nulls removed. The list can therefore be empty even when faces2 is not,
        // in which case the loop below finds nothing and the search recurses.
        IList<IFace> list = (from m in faces2.SelectMany(delegate (IFace m) {
          IList<IFace> list2;
          return ExtrusionAnalyzerServices.IsPointedFace(solid2, this._landingTopDir, m, Tolerance.Vertex, out list2);
        })
                             where m != null
                             select m).ToList<IFace>();
        // list3 is shared by every IsParallel call through ref, so entries gathered from earlier
        // neighbours stay in it.
        List<IFace> list3 = new List<IFace>();
        bool isAnalysisedFace = false;
        // The body runs once: it either resolves the search or recurses and then breaks.
        while (!isAnalysisedFace) {
          IList<IFace> list4 = null;
          foreach (IFace iface in list.Where(delegate (IFace m) { return m != null; })) {
            ExtrusionFaceRelation extrusionFaceRelation;
            bool related = ExtrusionAnalyzerServices.CheckFaceRelation(directFace,
                iface,
                this._landingTopDir,
                base.XyTolerance,
                base.ZTolerance,
                out extrusionFaceRelation);
            if (related && (extrusionFaceRelation & ExtrusionFaceRelation.FaceOverlap) > ExtrusionFaceRelation.None) {
              analysisValidFace(list.ToList<IFace>());
              analysisValidBottomFace(directFace);
              isAnalysisedFace = true;
              break;
            }
            if (ExtrusionAnalyzerServices.FaceNextFaces(solid2, iface, faces, out list4)) {
              ExtrusionAnalyzerServices.IsPointedFace(solid2, this._landingTopDir, iface, out IList<IFace> list5);
              if (list5.Count == 0 || list5[0] == null) {
                continue;
              }
              analysisValidFace(list5.ToList<IFace>());
              // Reported before the neighbour scan, so directFace counts as a bottom even when a
              // parallel neighbour follows.
              analysisValidBottomFace(directFace);
              foreach (IFace iface2 in list4) {
                bool neighbourRelated = ExtrusionAnalyzerServices.CheckFaceRelation(iface2,
                    iface,
                    this._landingTopDir,
                    base.XyTolerance,
                    base.ZTolerance,
                    out ExtrusionFaceRelation extrusionFaceRelation2);
                if (neighbourRelated && (extrusionFaceRelation2 & (ExtrusionFaceRelation.FaceSame | ExtrusionFaceRelation.FaceOverlap)) > ExtrusionFaceRelation.None) {
                  continue;
                }
                // A parallel match reports iface as the bottom together with list3, but only ends
                // the neighbour scan; the reports below still follow.
                if (ExtrusionAnalyzerServices.IsParallel(iface, solid2, iface2, ref list3, base.XyTolerance, base.ZTolerance)) {
                  if (list3.Contains(iface)) {
                    analysisValidBottomFace(iface);
                    analysisValidFace(list3.ToList<IFace>());
                    isAnalysisedFace = true;
                    break;
                  }
                }
              }
              // Reached whenever a face with neighbours had a projection: directFace is reported
              // as a face and iface as its bottom, whether or not a parallel neighbour matched,
              // and the search ends.
              analysisValidFace(new List<IFace>() { directFace });
              analysisValidBottomFace(iface);
              isAnalysisedFace = true;
              break;
            }
          }
          if (!isAnalysisedFace) {
            // Repeats on the cut solid with the default up axis; the break then leaves the loop,
            // since isAnalysisedFace is still false.
            AnalysisBottomFace(directFace, solid2, analysisValidFace, analysisValidBottomFace);
            break;
          }
        }
      }
    }
  }
}
