/*
 * Presents a list of StairsBeamGeometry objects as one ILouTiLiangGeometry. Each face property
 * flattens the per-beam face lists into a new list on every read. Each solid property gathers the
 * per-beam solids, drops nulls and unions the rest with UinonSolid, so results are recomputed on
 * every access rather than cached. The constructor keeps the list it is given, not a copy, so
 * changes made through either reference show through the other.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsBeamGeometries
{
    public class StairsBeamGeometries : ILouTiLiangGeometry
    {
        #region [Feilds] [私有字段]

        private readonly IList<StairsBeamGeometry> beams;
        #endregion

        #region [Proerties] [属性]

        public IList<IFace> StairsBeamsBottomFaces
        {
            get { return beams.SelectMany(member => member.StairsBeamsBottomFaces).ToList(); }
        }

        public IList<IFace> StairsBeamsSideFaces
        {
            get { return beams.SelectMany(member => member.StairsBeamsSideFaces).ToList(); }
        }

        public ISolid StairsBeamsBottomFaceSolid
        {
            // Beams without a bottom-face solid are skipped; two beams that both have one give a
            // single united solid.
            get { return beams.Select(beam => beam.StairsBeamsBottomFaceSolid).Where(solid => solid != null).ToList().UinonSolid(); }
        }

        public ISolid StairsBeamsSideFaceSolid
        {
            get { return beams.Select(beam => beam.StairsBeamsSideFaceSolid).Where(solid => solid != null).ToList().UinonSolid(); }
        }
     
        public ISolid StairsBeamsTopFaceSolid
        {
            get { return beams.Select(beam => beam.StairsBeamsTopFaceSolid).Where(solid => solid != null).ToList().UinonSolid(); }
        }

        public ISolid StairsBeamsVolumeSolid
        {
            get { return beams.Select(beam => beam.StairsBeamsVolumeSolid).Where(solid => solid != null).ToList().UinonSolid(); }
        }

        public ISolid StairsBeamsFootprintSolid
        {
            get { return beams.Select(beam => beam.StairsBeamsFootprintSolid).Where(solid => solid != null).ToList().UinonSolid(); }
        }


        #endregion

        #region [Constructors] [构造函数]

        public StairsBeamGeometries(IList<StairsBeamGeometry> stairsBeams)
        {
            beams = stairsBeams;
        }

        /// <summary>
        /// Lets go of the beams.
        /// </summary>
        public void Clear()
        {
            // Because the constructor kept the caller's list reference, this empties that same
            // list for its owner too.
            beams.Clear();
        }

   

        #endregion
  
   
    }
}
