using System.Collections.Generic;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries
{
    /// <summary>
    /// A run of a sketched stair: the solids of its steps, the landings it leaves and reaches, and how far
    /// it stands back from them.
    /// </summary>
    public class NormalSketchRunGeometry : BaseRunGeometry
    {
        public StairsLandingGeometry StairsArrivalLandingGeometry { get; set; }

        public StairsLandingGeometry StairsDepartureLandingGeometry { get; set; }

        /// <summary>
        /// The run that follows this one round a monolithic stair.
        /// </summary>
        public NormalSketchRunGeometry SecondStairsRunGeometry { get; set; }

        public List<ISolid> AllRunSolid { get; set; }

        public List<ISolid> AllTreadSolid { get; set; }

        public double ArrivalBackOff { get; set; }

        public double DepartureBackOff { get; set; }

        public double MortarThickness { get; set; }

        public List<IFace> AllTopFaces { get; set; }

        public XYZ RunDirection { get; set; }

        /// <summary>
        /// Takes the direction the run leaves by as its run direction.
        /// </summary>
        public void SetBasePlane(bool isMonolithic, PlaneType departure, RelatedReferenceFaceEnum outDirection, PlaneType arrival)
        {
            RunDirection = departure.ToDirection();
        }
    }
}
