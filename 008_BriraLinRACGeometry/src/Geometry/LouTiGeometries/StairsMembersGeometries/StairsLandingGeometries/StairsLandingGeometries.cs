/*
 * Combines the geometry of a stair's landings into one set of side, bottom and top face lists and
 * matching solids, exposed through settable properties. MergeStairsLandingGeometries is the entry
 * point. With one landing it takes that landing's faces and clones its solids. With several it
 * clones each landing's solid, regathers faces by kind, adds the faces cut by each landing's
 * merged edge arrays, and then flattens and unions everything. When the IFCExportAs macro matches
 * the landing export value, landing and ban faces are also filtered into a per-kind dictionary. A
 * separate landing list supports Add, Clear, indexing and counts, but the merge works on the list
 * passed to it, not on that store.
 */
namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;
    using BriraLin.RAC.Core.RevitUtilities;
    using BriraLin.RvtWrapper.Core.DB;
    using EdgeArray = BriraLin.RvtWrapper.Core.DB.IEdgeArray;

    /// <summary>
    /// Every face list and solid property stays null until MergeStairsLandingGeometries or a setter
    /// assigns it.
    /// </summary>
    public class StairsLandingGeometries : BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies.ILouTiBanGeometry
    {
        #region Fields

        private IList<IFace> _stairsLandingsSideFaces;
        private IList<IFace> _stairsLandingsBottomFaces;
        private IList<IFace> _stairsLandingTopFaces;
        private ISolid _stairsLandingsBottomFacesSolid;
        /// <summary>
        /// Backs StairsLandingsSideFaceSolid.
        /// </summary>
        private ISolid _stairsLandingsUpToDownFacesSolid;
        private ISolid _stairsLandingsFootprintSolid;
        private ISolid _stairsLandingsTopFaceSolid;
        private ISolid _stairsLandingsVolumeSolid;

        #endregion Fields

        #region Properties

        public IList<IFace> StairsLandingsSideFaces
        {
            get { return _stairsLandingsSideFaces; }
            set { _stairsLandingsSideFaces = value; }
        }

        public IList<IFace> StairsLandingsBottomFaces
        {
            get { return _stairsLandingsBottomFaces; }
            set { _stairsLandingsBottomFaces = value; }
        }

        public IList<IFace> StairsLandingTopFaces
        {
            get { return _stairsLandingTopFaces; }
            set { _stairsLandingTopFaces = value; }
        }

        public ISolid StairsLandingsBottomFaceSolid
        {
            get { return _stairsLandingsBottomFacesSolid; }
            set { _stairsLandingsBottomFacesSolid = value; }
        }

        public ISolid StairsLandingsSideFaceSolid
        {
            get { return _stairsLandingsUpToDownFacesSolid; }
            set { _stairsLandingsUpToDownFacesSolid = value; }
        }

        public ISolid StairsLandingsTopFaceSolid
        {
            get { return _stairsLandingsTopFaceSolid; }
            set { _stairsLandingsTopFaceSolid = value; }
        }

        public ISolid StairsLandingsVolumeSolid
        {
            get { return _stairsLandingsVolumeSolid; }
            set { _stairsLandingsVolumeSolid = value; }
        }

        public ISolid StairsLandingsFootprintSolid
        {
            get { return _stairsLandingsFootprintSolid; }
            set { _stairsLandingsFootprintSolid = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// An empty list matches neither branch and leaves every property as it was. Otherwise each
        /// output property is overwritten.
        /// </summary>
        public void MergeStairsLandingGeometries(IList<StairsLandingGeometry> stairsLandingGeometries)
        {
            // These come from each landing's own lists and are used as they are only in the
            // single-landing branch. The multi-landing branch replaces them.
            var listSideFaces = stairsLandingGeometries.Select(collection => collection.LandingSideFaces).ToList();
            var listBottomFaces = stairsLandingGeometries.Select(collection => collection.LandingBottomFaces).ToList();
            var listTopFaces = stairsLandingGeometries.Select(collection => collection.LandingTopFaces).ToList();

            var edgeArrays = new List<EdgeArray>();
            var edgeArray = default(EdgeArray);

            if (listBottomFaces.Count > 1)
            {
                var intersectFaces = default(IList<IFace>);
                var loftSolids = this.ImprintRailingModificationFacesOnFootOrHandRail(stairsLandingGeometries);
                // Replaced in the loop below by the loft solid of the landing that owns each edge
                // array.
                var loftSolid = loftSolids.FirstOrDefault();

                // From here the face lists are built from the cloned solids, with one entry per
                // clone in clone order.
                listSideFaces = this.GetEachMemberFaces(loftSolids, BriraLinGeometryHelp.StairsLandingSideFaces);
                listBottomFaces = this.GetEachMemberFaces(loftSolids, BriraLinGeometryHelp.StairsLandingBottomFaces);
                listTopFaces = this.GetEachMemberFaces(loftSolids, BriraLinGeometryHelp.StairsLandingTopFaces);

                var listStairsLandingStairsLandingFaces = default(IList<IList<IFace>>);
                var listStairsLandingStairsBanWithStringerFaces = default(IList<IList<IFace>>);
                var listStairsLandingStairsBanWithStringerOpeningFaces = default(IList<IList<IFace>>);

                // Only the macro value is upper-cased before it is compared with the constant; the
                // same test is repeated for each landing below.
                if (Macros.GetMacrosValue(BriraLinGeometryHelp.IFCExportAs).ToUpper() == BriraLinGeometryHelp.IFC4StairsLanding)
                {
                    // Each landing's dictionary is read by a fixed key, giving one face list per
                    // landing in input order.
                    listStairsLandingStairsLandingFaces = stairsLandingGeometries.Select(collection => collection.StairsLandingStairsLandingFaces["StairsLandingStairsLandingFaces"]).ToList();
                    listStairsLandingStairsBanWithStringerFaces = stairsLandingGeometries.Select(collection => collection.StairsLandingStairsBanWithStringerFaces["StairsLandingStairsBanWithStringerFaces"]).ToList();
                    listStairsLandingStairsBanWithStringerOpeningFaces = stairsLandingGeometries.Select(collection => collection.StairsLandingStairsBanWithStringerOpeningFaces[
                        "StairsLandingStairsBanWithStringerOpeningFaces"]).ToList();

                    var stairsLandingLandingFaces = this.GetEachMemberFaces(loftSolids, BriraLinGeometryHelp.StairsLandingStairsLandingFaces);

                    // Pairs by position, so clone i's landing-to-landing faces join side-face list
                    // i.
                    listSideFaces = listSideFaces.Select((list, index) => list.Concat(stairsLandingLandingFaces[index]).ToList()).ToList();

                    // Each call overwrites the _mergedFaces entry for its kind, so the three calls
                    // fill three separate entries.
                    this.MergeBanFaceJoinGeometry(loftSolids, listStairsLandingStairsLandingFaces, BriraLinGeometryHelp.StairsLandingStairsLandingFaces);
                    this.MergeBanFaceJoinGeometry(loftSolids, listStairsLandingStairsBanWithStringerFaces, BriraLinGeometryHelp.StairsLandingStairsBanWithStringerFaces);
                    this.MergeBanFaceJoinGeometry(loftSolids, listStairsLandingStairsBanWithStringerOpeningFaces, BriraLinGeometryHelp.StairsLandingStairsBanWithStringerOpeningFaces);
                }

                // In export mode each landing adds two arrays, its landing-face merge first and
                // then its bottom merge; otherwise it adds only the bottom merge. That fixed count
                // per landing is what the index mapping below relies on.
                stairsLandingGeometries.ToList().ForEach(stairsLandingGeometry =>
                {
                    if (Macros.GetMacrosValue(BriraLinGeometryHelp.IFCExportAs).ToUpper() == BriraLinGeometryHelp.IFC4StairsLanding)
                    {
                        edgeArrays.Add(BriraLinGeometryHelp.MergeStairsLandingStairsLandingFaces(stairsLandingGeometry));
                    }

                    edgeArrays.Add(BriraLinGeometryHelp.MergeStairsLandingBottomFaces(stairsLandingGeometry));
                });

                // Each edge array feeds the face lists of the landing that produced it. The
                // intersected faces are appended to both the side and the bottom list of that entry.
                for (var index = 0; index < edgeArrays.Count; index++)
                {
                    intersectFaces = default(IList<IFace>);
                    // Maps edge arrays back to landings by integer division. With 3 landings in
                    // export mode there are 6 arrays, so indices 0 and 1 give 0*3/6 = 0 and 1*3/6
                    // = 0, indices 2 and 3 give 1, and indices 4 and 5 give 2. Outside export mode
                    // the array count equals the landing count, so index maps to itself.
                    var landingIndex = index * stairsLandingGeometries.Count / edgeArrays.Count;

                    edgeArray = edgeArrays[index];
                    loftSolid = loftSolids.ElementAt(landingIndex);
                    // The faces of that landing's clone that the edge array cuts become extra side
                    // and bottom faces.
                    intersectFaces = loftSolid.IntersectEdgeArray(edgeArray);

                    listSideFaces[landingIndex] = listSideFaces[landingIndex].Concat(intersectFaces).ToList();
                    listBottomFaces[landingIndex] = listBottomFaces[landingIndex].Concat(intersectFaces).ToList();
                }

                // Flattens the per-landing lists and builds the combined solids from the clones.
                this.MergeBeamFaces(loftSolids, listSideFaces, listBottomFaces, listTopFaces);
            }

            // Tested against the list as it stands now, which the branch above may have rebuilt
            // from the cloned solids.
            if (listBottomFaces.Count == 1)
            {
                this.StairsLandingsSideFaces = listSideFaces.FirstOrDefault();
                this.StairsLandingsBottomFaces = listBottomFaces.FirstOrDefault();
                this.StairsLandingTopFaces = listTopFaces.FirstOrDefault();
                // Each solid here is a clone of the first landing's, or null if that landing has
                // none; the list and kind arguments do not affect the result.
                this.StairsLandingsBottomFaceSolid = this.GetStairsLandingsSolidByMergedFaces(stairsLandingGeometries[0].LandingBottomFacesSolid, stairsLandingGeometries, BriraLinGeometryHelp.StairsLandingBottomFaces);
                this.StairsLandingsSideFaceSolid = this.GetStairsLandingsSolidByMergedFaces(stairsLandingGeometries[0].LandingSideFacesSolid, stairsLandingGeometries, BriraLinGeometryHelp.StairsLandingSideFaces);
                // The bottom-face kind passed for the volume and footprint has no effect, because
                // the kind is not read.
                this.StairsLandingsVolumeSolid = this.GetStairsLandingsSolidByMergedFaces(stairsLandingGeometries[0].LandingSolid, stairsLandingGeometries, BriraLinGeometryHelp.StairsLandingBottomFaces);
                this.StairsLandingsFootprintSolid = this.GetStairsLandingsSolidByMergedFaces(stairsLandingGeometries[0].LandingFootprintSolid, stairsLandingGeometries, BriraLinGeometryHelp.StairsLandingBottomFaces);
                this.StairsLandingsTopFaceSolid = this.GetStairsLandingsSolidByMergedFaces(stairsLandingGeometries[0].LandingTopFacesSolid, stairsLandingGeometries, BriraLinGeometryHelp.StairsLandingTopFaces);
            }
        }

        /// <summary>
        /// The landings held (in the order added).
        /// </summary>
        private readonly List<StairsLandingGeometry> _landings = new List<StairsLandingGeometry>();

        /// <summary>
        /// The faces of each kind the landings keep apart once merged (by the kind's key).
        /// </summary>
        private readonly IDictionary<string, IList<IFace>> _mergedFaces = new Dictionary<string, IList<IFace>>();

        /// <summary>
        /// Number of landings added through Add since the last Clear.
        /// </summary>
        public int Count
        {
            get { return _landings.Count; }
        }

        /// <summary>
        /// Throws for an index outside 0 to Count - 1, as List indexing does.
        /// </summary>
        public StairsLandingGeometry this[int index]
        {
            get { return _landings[index]; }
        }

        /// <summary>
        /// Appends without checking for null or duplicates.
        /// </summary>
        public void Add(StairsLandingGeometry landing)
        {
            _landings.Add(landing);
        }

        public void Clear()
        {
            _landings.Clear();
        }

        /// <summary>
        /// How many landings the stair's steps make.
        /// </summary>
        public int StepCountOfLanding
        {
            // Returns the same value as Count.
            get { return _landings.Count; }
        }

        /// <summary>
        /// The landings' solids to merge (copies: the railings leave no mark on them here).
        /// </summary>
        private IList<ISolid> ImprintRailingModificationFacesOnFootOrHandRail(IList<StairsLandingGeometry> stairsLandingGeometries)
        {
            // Landings whose solid is null are dropped, so the result can be shorter than the
            // input. Clone i then lines up with landing i only if no earlier landing was skipped.
            return stairsLandingGeometries.Select(landing => landing.LandingSolid).Where(solid => solid != null).Select(solid => solid.Clone()).ToList();
        }

        /// <summary>
        /// The faces of each solid of the kind the key names (sides upright, bottoms turned down, tops turned
        /// up; all faces for the landing faces).
        /// </summary>
        private List<List<IFace>> GetEachMemberFaces(IList<ISolid> solids, string kind)
        {
            // Returns one list per solid, in solid order, keeping the faces that IsOfKind accepts
            // for the key. A solid with no such faces yields an empty list, not a missing entry.
            return solids.Select(solid => solid.Faces.Cast<IFace>().Where(face => BriraLinGeometryHelp.IsOfKind(face, kind)).ToList()).ToList();
        }

        /// <summary>
        /// Keeps of each landing's faces of the kind those not joined to another landing's solid.
        /// </summary>
        private void MergeBanFaceJoinGeometry(IList<ISolid> solids, IList<IList<IFace>> faces, string kind)
        {
            var kept = new List<IFace>();
            for (var index = 0; index < faces.Count; index++)
            {
                // Gathers every face of all solids except the one at the same position. For two
                // landings sharing a joint, a face of landing 0 lying where a face of landing 1
                // lies is then dropped.
                var others = solids.Where((solid, i) => i != index).SelectMany(solid => solid.Faces.Cast<IFace>()).ToList();
                kept.AddRange(faces[index].Where(face => !others.Any(other => other.IsAtTheSamePlaceFace(face))));
            }
            // Kept faces from all landings go into one flat list under the kind, replacing any
            // list stored before.
            _mergedFaces[kind] = kept;
        }

        /// <summary>
        /// The merged landings' faces and solids: each kind's faces of every landing, made solids; the
        /// landings' solids joined for the volume and their footprints for the footprint.
        /// </summary>
        private void MergeBeamFaces(IList<ISolid> solids, List<List<IFace>> sideFaces, List<List<IFace>> bottomFaces, List<List<IFace>> topFaces)
        {
            // Flattening keeps landing order, so faces of landing 0 come first, followed by any
            // faces appended to its list.
            this.StairsLandingsSideFaces = sideFaces.SelectMany(faces => faces).ToList();
            this.StairsLandingsBottomFaces = bottomFaces.SelectMany(faces => faces).ToList();
            this.StairsLandingTopFaces = topFaces.SelectMany(faces => faces).ToList();
            // Each combined face list is turned into a single solid.
            this.StairsLandingsSideFaceSolid = SolidtUtils.CreateSolid(this.StairsLandingsSideFaces);
            this.StairsLandingsBottomFaceSolid = SolidtUtils.CreateSolid(this.StairsLandingsBottomFaces);
            this.StairsLandingsTopFaceSolid = SolidtUtils.CreateSolid(this.StairsLandingTopFaces);
            // The volume is the union of the cloned landing solids, not a solid built from the
            // face lists.
            this.StairsLandingsVolumeSolid = solids.UnionSolids();
            // Each clone's footprint is taken along the Z axis using the vertex and angle
            // tolerances, and the footprints are then unioned.
            this.StairsLandingsFootprintSolid = solids.Select(solid => SolidtUtils.GetSolidFootprintWithValid(solid, Tolerance.Vertex, Tolerance.Angle, XYZ.BasisZ)).UnionSolids();
        }

        /// <summary>
        /// The landings' solid of the kind: a copy of the landing's own (the single landing's faces are
        /// its merged faces).
        /// </summary>
        private ISolid GetStairsLandingsSolidByMergedFaces(ISolid solid, IList<StairsLandingGeometry> stairsLandingGeometries, string kind)
        {
            // A null solid gives null; otherwise a clone, so later changes to the result do not
            // reach the landing's own solid.
            return solid == null ? null : solid.Clone();
        }

        #endregion Methods
    }
}
