/*
 * Combines the geometry of several stair runs behind ILouTiRunGeometry: merged bottom-face,
 * side-face and volume solids, plus one run direction. The overload for normal runs folds each
 * run's solids together with the supplied boolean Union and then stores the volume. The monolithic
 * and sketch overloads only pick up a run direction. Every merge overload does nothing for a null
 * list or a list of fewer than two runs. Separately, a private list filled by Add can be queried
 * for solid faces by direction. That list is independent of the collections passed to the merge
 * overloads.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries
{
    /// <summary>
    /// Combined geometry of the runs of a stairs
    /// </summary>
    public class StairsRunGeometries : ILouTiRunGeometry
    {
        /// <summary>
        /// All merged results start null. Thread, riser, wave and footprint solids, and the face
        /// lists, are set only through their properties, never by the merge methods.
        /// </summary>
        private ISolid _stairsRunsBottomFaceSolid = null;
        private ISolid _stairsRunsSideFaceSolid = null;
        private ISolid _stairsRunsThreadFaceSolid = null;
        private ISolid _stairsRunsRiserFaceSolid = null;
        private ISolid _stairsRunsWaveFaceSolid = null;
        private ISolid _stairsRunsVolumeSolid = null;
        private ISolid _stairsRunsFootprintSolid = null;
        private List<IFace> _stairsRunsSideFaces = null;
        private IList<IFace> _stairsRunsBottomFaces = null;
        private IList<IFace> _stairsRunsRiserFaces = null;
        /// <summary>
        /// Set only while still null, so the first constituent run that has a direction decides it.
        /// </summary>
        private XYZ _runDirection;

        #region ILouTiRunGeometry

        public ISolid StairsRunsBottomFaceSolid
        {
            get { return _stairsRunsBottomFaceSolid; }
            set { _stairsRunsBottomFaceSolid = value; }
        }

        public ISolid StairsRunsSideFaceSolid
        {
            get { return _stairsRunsSideFaceSolid; }
            set { _stairsRunsSideFaceSolid = value; }
        }

        public ISolid StairsRunsThreadFaceSolid
        {
            get { return _stairsRunsThreadFaceSolid; }
            set { _stairsRunsThreadFaceSolid = value; }
        }

        public ISolid StairsRunsRiserFaceSolid
        {
            get { return _stairsRunsRiserFaceSolid; }
            set { _stairsRunsRiserFaceSolid = value; }
        }

        public ISolid StairsRunsWaveFaceSolid
        {
            get { return _stairsRunsWaveFaceSolid; }
            set { _stairsRunsWaveFaceSolid = value; }
        }

        public ISolid StairsRunsVolumeSolid
        {
            get { return _stairsRunsVolumeSolid; }
            set { _stairsRunsVolumeSolid = value; }
        }

        public ISolid StairsRunsFootprintSolid
        {
            get { return _stairsRunsFootprintSolid; }
            set { _stairsRunsFootprintSolid = value; }
        }

        public List<IFace> StairsRunsSideFaces
        {
            get { return _stairsRunsSideFaces; }
            set { _stairsRunsSideFaces = value; }
        }


        public IList<IFace> StairsRunsBottomFaces
        {
            get { return _stairsRunsBottomFaces; }
            set { _stairsRunsBottomFaces = value; }
        }


        public IList<IFace> StairsRunsRiserFaces
        {
            get { return _stairsRunsRiserFaces; }
            set { _stairsRunsRiserFaces = value; }
        }

        public XYZ RunDirection
        {
            get { return _runDirection; }
            set { _runDirection = value; }
        }

        #endregion

        /// <summary>
        /// Walks the runs in order and builds three running unions: volume from RunSolid, bottom
        /// from RunBottomFacesSolid and side from RunSideFacesSolid. Each union begins with the
        /// first run's solid. For example, runs A, B and C give Union(Union(A, B), C).
        /// </summary>
        public void MergeStairsRunGeometries(IList<NormalRunGeometry> normalRunGeometryCollection, IBooleanOperationsUtils booleanOperationsSinkUtilsCollection)
        {
            IList<ISolid> staisRunsUnionVolumeSolidCollection = null;
            ISolid unitedVolumeSolid = null;
            // With zero or one run, nothing is merged and every field keeps its value.
            if (normalRunGeometryCollection != null && normalRunGeometryCollection.Count >= 2)
            {
                // Collects each run's volume solid so UnionRunVolumeSolids can choose between a
                // lone solid and the union.
                staisRunsUnionVolumeSolidCollection = new List<ISolid>();
                foreach (NormalRunGeometry normalRunGeometry in normalRunGeometryCollection)
                {
                    staisRunsUnionVolumeSolidCollection.Add(normalRunGeometry.RunSolid);
                    if (unitedVolumeSolid == null)
                    { unitedVolumeSolid = normalRunGeometry.RunSolid; }
                    else
                    { unitedVolumeSolid = booleanOperationsSinkUtilsCollection.Union(unitedVolumeSolid, normalRunGeometry.RunSolid); }

                    #region RunBottomFaceSolid
                    // The fold starts from the field's current value, so a second call adds to the
                    // earlier result instead of replacing it.
                    if (this._stairsRunsBottomFaceSolid == null)
                    { this._stairsRunsBottomFaceSolid = normalRunGeometry.RunBottomFacesSolid; }
                    else
                    { this._stairsRunsBottomFaceSolid = booleanOperationsSinkUtilsCollection.Union(this._stairsRunsBottomFaceSolid, normalRunGeometry.RunBottomFacesSolid); }
                    #endregion RunBottomFaceSolid

                    #region RunSideFaceSolid
                    if (this._stairsRunsSideFaceSolid == null)
                    { this._stairsRunsSideFaceSolid = normalRunGeometry.RunSideFacesSolid; }
                    else
                    { this._stairsRunsSideFaceSolid = booleanOperationsSinkUtilsCollection.Union(this._stairsRunsSideFaceSolid, normalRunGeometry.RunSideFacesSolid); }
                    #endregion RunSideFaceSolid

                    //If the RunDirection is null and set it to the run direction of its constituent runs
                    if (_runDirection == null)
                    {_runDirection = normalRunGeometry.RunDirection;}
                }
                // The runs have already been folded into unitedVolumeSolid; this call only decides
                // what to store as the volume.
                this.UnionRunVolumeSolids(staisRunsUnionVolumeSolidCollection, unitedVolumeSolid);
            }
        }

        /// <summary>
        /// Sets the volume solid of the stairs runs from the solids of the runs
        /// </summary>
        /// <param name="solids"></param>
        /// <param name="unitedSolid"></param>
        private void UnionRunVolumeSolids(IList<ISolid> solids, ISolid unitedSolid)
        {
            // A null list leaves the volume unchanged, and so does an empty one because no branch
            // matches. One solid stores the result of GetSolidFromElement for it, and two or more
            // store the already united solid.
            if (solids == null)
                return;
            else if (solids.Count == 1)
                this._stairsRunsVolumeSolid = SolidGeometryUtils.GetSolidFromElement(solids[0]);
            else if (solids.Count > 1)
                this._stairsRunsVolumeSolid = unitedSolid;
        }

        #region OtherMethods

        /// <summary>
        /// The runs held (in the order added).
        /// </summary>
        private readonly List<BaseRunGeometry> _runs = new List<BaseRunGeometry>();

        /// <summary>
        /// Duplicates and null are not checked. FaceListByFaceDirection reads RunSolid from each
        /// held run, so a held null run fails there.
        /// </summary>
        public void Add(BaseRunGeometry run)
        {
            _runs.Add(run);
        }

        public void Clear()
        {
            _runs.Clear();
        }

        /// <summary>
        /// The faces of the held runs' solids turned the given way.
        /// </summary>
        public IList<IFace> FaceListByFaceDirection(FaceDirectionType direction)
        {
            // Skips runs without a solid, flattens every face of the remaining solids in run
            // order, and keeps only faces whose FaceDirectionType equals the given one. The result
            // may be empty.
            return _runs.Where(run => run.RunSolid != null).SelectMany(run => run.RunSolid.Faces.Cast<IFace>()).Where(face => face.FaceDirectionType == direction).ToList();
        }


        /// <summary>
        /// Only the run direction is merged. It comes from the first run in order with a non-null
        /// RunDirection, and only when there are at least two runs.
        /// </summary>
        public void MergeStairsRunGeometries(IList<MonolithicRunGeometry> monolithicRunGeometryCollection)
        {
            if (monolithicRunGeometryCollection != null && monolithicRunGeometryCollection.Count >= 2)
            {
                foreach (MonolithicRunGeometry monolithicRunGeometry in monolithicRunGeometryCollection)
                {

                    //If the RunDirection is null and set it to the run direction of its constituent runs
                    if (_runDirection == null)
                    { _runDirection = monolithicRunGeometry.RunDirection; }
                }
            }
        }

        /// <summary>
        /// Same direction-only merge as the monolithic overload, applied to sketch runs.
        /// </summary>
        public void MergeStairsRunGeometries(IList<NormalSketchRunGeometry> normalSketchRunGeometryCollection)
        {
            if (normalSketchRunGeometryCollection != null && normalSketchRunGeometryCollection.Count >= 2)
            {
                foreach (NormalSketchRunGeometry normalSketchRunGeometry in normalSketchRunGeometryCollection)
                {

                    //If the RunDirection is null and set it to the run direction of its constituent runs
                    if (_runDirection == null)
                    { _runDirection = normalSketchRunGeometry.RunDirection; }
                }
            }
        }

        #endregion
    }
}
