/*
 * Holds the analysed geometry of one stair run as separate face lists and solids (bottom, tread,
 * riser, side, wave and landing faces), each exposed through a plain read-write property, and
 * derives from BaseGeometryAnalysis. The class itself never assigns these lists or solids, so they
 * stay null until a setter or derived code fills them. Two read-only properties flatten the tread
 * and bottom faces into point lists. Derived code can call GetStairWaveFaces with a run's top
 * faces and a height: each top face's edge curves are trimmed, and when exactly two remain, one of
 * them is extruded along the face's normal by that height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries
{
    /// <summary>
    /// BaseRunGeometry
    /// </summary>
    public class BaseRunGeometry : BaseGeometryAnalysis
    {
        /// <summary>
        /// Every face list and solid below starts null, so any reader of these properties must
        /// allow for null.
        /// </summary>
        private List<IFace> _runBottomFaces = null;
        private List<IFace> _runThreadFaces = null;
        private List<IFace> _runRiserFaces = null;
        private List<IFace> _runSideFaces = null;
        private List<IFace> _runBottomRiserFaces = null;
        private List<IFace> _topStairsRunCombineLandingFaces = null;
        private List<IFace> _bottomStairsRunCutLandingFaces = null;
        private List<IFace> _runWaveFaces = null;
        private ISolid _runSolid = null;
        private ISolid _runBottomFacesSolid = null;
        private ISolid _runTopFacesSolid = null;
        private ISolid _runWaveFacesSolid = null;
        private ISolid _runRiserFacesSolid = null;
        private ISolid _runSideFacesSolid = null;
        private ISolid _runBottomRiserFacesSolid = null;
        private ISolid _runRiserFaceCombineLandingSolid = null;
        private ISolid _runFootprintSolid = null;

        #region Properties

        public List<IFace> RunBottomFaces
        {
            get { return _runBottomFaces; }
            set { _runBottomFaces = value; }
        }

        public List<IFace> RunThreadFaces
        {
            get { return _runThreadFaces; }
            set { _runThreadFaces = value; }
        }

        public List<IFace> RunRiserFaces
        {
            get { return _runRiserFaces; }
            set { _runRiserFaces = value; }
        }

        public List<IFace> RunSideFaces
        {
            get { return _runSideFaces; }
            set { _runSideFaces = value; }
        }

        public List<IFace> RunBottomRiserFaces
        {
            get { return _runBottomRiserFaces; }
            set { _runBottomRiserFaces = value; }
        }

        public List<IFace> TopStairsRunCombineLandingFaces
        {
            get { return _topStairsRunCombineLandingFaces; }
            set { _topStairsRunCombineLandingFaces = value; }
        }

        public List<IFace> BottomStairsRunCutLandingFaces
        {
            get { return _bottomStairsRunCutLandingFaces; }
            set { _bottomStairsRunCutLandingFaces = value; }
        }

        public List<IFace> RunWaveFaces
        {
            get { return _runWaveFaces; }
            set { _runWaveFaces = value; }
        }

        public ISolid RunSolid
        {
            get { return _runSolid; }
            set { _runSolid = value; }
        }

        public ISolid RunBottomFacesSolid
        {
            get { return _runBottomFacesSolid; }
            set { _runBottomFacesSolid = value; }
        }

        public ISolid RunTopFacesSolid
        {
            get { return _runTopFacesSolid; }
            set { _runTopFacesSolid = value; }
        }

        public ISolid RunWaveFacesSolid
        {
            get { return _runWaveFacesSolid; }
            set { _runWaveFacesSolid = value; }
        }

        public ISolid RunRiserFacesSolid
        {
            get { return _runRiserFacesSolid; }
            set { _runRiserFacesSolid = value; }
        }

        public ISolid RunSideFacesSolid
        {
            get { return _runSideFacesSolid; }
            set { _runSideFacesSolid = value; }
        }

        public ISolid RunBottomRiserFacesSolid
        {
            get { return _runBottomRiserFacesSolid; }
            set { _runBottomRiserFacesSolid = value; }
        }

        public ISolid RunRiserFaceCombineLandingSolid
        {
            get { return _runRiserFaceCombineLandingSolid; }
            set { _runRiserFaceCombineLandingSolid = value; }
        }

        public ISolid RunFootprintSolid
        {
            get { return _runFootprintSolid; }
            set { _runFootprintSolid = value; }
        }

        /// <summary>
        /// The corners of the run's treads (none before its faces are read).
        /// </summary>
        public IList<XYZ> StairsRunMembersTop
        {
            // Concatenates the PointList of each tread face in list order without merging shared
            // points, so three tread faces of four points each give twelve points. A null list
            // gives an empty result instead of throwing.
            get { return (_runThreadFaces ?? new List<IFace>()).SelectMany(f => f.PointList).ToList(); }
        }

        /// <summary>
        /// The corners of the run's soffit (none before its faces are read).
        /// </summary>
        public IList<XYZ> StairsRunMembersBottom
        {
            // Same flattening as StairsRunMembersTop, applied to the bottom faces.
            get { return (_runBottomFaces ?? new List<IFace>()).SelectMany(f => f.PointList).ToList(); }
        }

        #endregion


        #region SubMethods

        /// <summary>
        /// Gets the wave faces of the run from its top faces
        /// </summary>
        /// <param name="topFaces"></param>
        /// <returns></returns>
        protected IList<IFace> GetStairWaveFaces(IList<IFace> topFaces, double FBHeight)
        {
            // The result is never null but may be empty, because a top face that yields no wave
            // faces is skipped. FBHeight is passed through unchanged as the extrusion distance.
            List<IFace> waveFaces = new List<IFace>();
            foreach (IFace face in topFaces)
            {
                IList<IFace> tempFaces = GetWaveFacesFromTopFace(face, FBHeight);
                if (tempFaces == null)
                    continue;
                waveFaces.AddRange(tempFaces);
            }
            return waveFaces;
        }

        /// <summary>
        /// Returns null when the face has no edge loops, when trimming leaves anything other than
        /// two curves, or when neither curve can be extruded. Otherwise it returns the faces from
        /// the first curve that extrudes.
        /// </summary>
        private IList<IFace> GetWaveFacesFromTopFace(IFace topFace, double FBHeight)
        {
            List<IFace> outFace = null;
            IList<IEdgeArray> edgeArrays = topFace.EdgeLoops;
            if (edgeArrays.Count == 0)
                return null;
            // The face's Z basis sets the extrusion direction.
            XYZ normal = topFace.GetBasisZ();

            // Edges from all loops go into one sequence, and each edge becomes a curve taken in
            // the direction that follows this face.
            var edgeCurves = from edgeArray0 in edgeArrays
                             from edge in edgeArray0.Cast<IEdge>()
                             select edge.AsCurveFollowingFace(topFace);
            List<ICurve> Curves = GetTrimmedCurves(edgeCurves.ToList());
            // Exactly two curves must survive trimming. One or three surviving curves make the
            // face produce nothing.
            if (Curves.Count != 2)
                return null;
            // The curves are tried in order, and the loop stops at the first non-null extrusion,
            // so at most one curve's faces are returned.
            foreach (ICurve curve in Curves)
            {
                IEdge newEdge = SolidGeometryUtils.BuildEdge(curve);
                IEdgeArray extrudedEdge = SolidGeometryUtils.BuildEdgeArray(newEdge);
                // The vector is the normal scaled by FBHeight; for example, an FBHeight of 0.5
                // extrudes half a unit along the face's Z basis.
                outFace = SolidGeometryUtils.ExtrudeFromProfile(extrudedEdge, normal.Multiply(FBHeight));
                if (outFace != null)
                    break;
            }
            if (outFace == null)
                return null;
            return outFace;
        }

        private List<ICurve> GetTrimmedCurves(IList<ICurve> curves)
        {
            // Each curve is passed through SolidGeometryUtils.Subtract, and null results are
            // dropped. The returned list can therefore be shorter than the input, and the caller
            // depends on its count.
            List<ICurve> outcurve = new List<ICurve>(curves.Count);
            foreach (ICurve curve in curves)
                outcurve.Add(SolidGeometryUtils.Subtract(curve));
            return outcurve.Where(cur => cur != null).ToList();
        }
        #endregion
    }
}
