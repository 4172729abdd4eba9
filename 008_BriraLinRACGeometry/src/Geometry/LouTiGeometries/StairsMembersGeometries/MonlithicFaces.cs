using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries
{
    /// <summary>
    /// Gathers the faces of all flights and landings of one monolithic stair into flat lists; every
    /// list is replaced on each Merge.
    /// </summary>
    public class MonlithicFaces : IMonolithicLouTiGeometry
    {
        public IList<IFace> StairsLandingsBottomFace { get; private set; }
        public List<IFace> StairLandingTopFaces { get; private set; }
        public List<IFace> StairRunTopFaces { get; private set; }
        public List<IFace> StairRunBottomFaces { get; private set; }
        public List<IFace> StairRunSideFaces { get; private set; }
        public List<IFace> StairRunWaveFaces { get; private set; }
        public List<IFace> StairRunRiserFaces { get; private set; }

        public MonlithicFaces() { }

        public void Merge(IList<MonolithicRunGeometry> runList, IList<StairsLandingGeometry> landingList)
        {
            //该集合的作用：判别被梯级解析器挤出的梯级面，以查找监听融合面时塑性融合面的方位
            StairsLandingsBottomFace = !landingList.Any() ? null : landingList[0].LandingBottomFaces;

            //梯级
            StairRunTopFaces = runList.Where(r => r.TopFace != null).Select(r => r.TopFace).ToList();
            StairRunBottomFaces = runList.Where(r => r.BottomFace != null).Select(r => r.BottomFace).ToList();
            StairRunSideFaces = runList.Where(r => r.SideFace != null).Select(r => r.SideFace).ToList();
            StairRunWaveFaces = runList.Where(r => r.WaveFace != null).Select(r => r.WaveFace).ToList();
            StairRunRiserFaces = runList.Where(r => r.RiserFace != null).Select(r => r.RiserFace).ToList();

            //平台
            StairLandingTopFaces = landingList.Where(l => l.LandingTopFaces != null).SelectMany(l => l.LandingTopFaces).ToList();
        }

        /// <summary>
        /// Every list of faces, the landings' bottom first; null before Merge.
        /// </summary>
        public IList<IList<IFace>> Faces
        {
            get
            {
                if (StairRunTopFaces == null)
                {
                    return null;
                }
                return new List<IList<IFace>> { StairsLandingsBottomFace ?? new List<IFace>(), StairLandingTopFaces, StairRunTopFaces, StairRunBottomFaces, StairRunSideFaces, StairRunWaveFaces, StairRunRiserFaces };
            }
        }

        /// <summary>
        /// The faces along the runs' edges (their sides).
        /// </summary>
        public IList<IFace> EdgeFaceList
        {
            get { return StairRunSideFaces; }
        }

        /// <summary>
        /// The tops of the runs and the landings.
        /// </summary>
        public IList<IFace> TopFaceList
        {
            get { return StairRunTopFaces.Concat(StairLandingTopFaces).ToList(); }
        }

        /// <summary>
        /// The faces sloping with the runs (their soffits).
        /// </summary>
        public IList<IFace> IndexFaceList
        {
            get { return StairRunWaveFaces; }
        }

        /// <summary>
        /// The faces a stair beam's bottom may lie on: the landings' and the runs' bottoms.
        /// </summary>
        public IList<IFace> BottomBeamFaces
        {
            get { return (StairsLandingsBottomFace ?? new List<IFace>()).Concat(StairRunBottomFaces).ToList(); }
        }

        /// <summary>
        /// The faces of every list looking along the direction.
        /// </summary>
        public IList<IFace> AllFacesInDirection(XYZ direction)
        {
            return Faces.SelectMany(f => f).Where(f => ExtrusionAnalyzerServices.Looks(f, direction.Normalize(), Tolerance.Angle)).ToList();
        }
    }
}
