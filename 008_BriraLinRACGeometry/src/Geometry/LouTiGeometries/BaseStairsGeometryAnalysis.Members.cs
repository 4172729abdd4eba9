using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// The rest of the stair analysis: its stair, the model it reads, its base plane, how its runs and
    /// landings stand back from each other, and the beams that meet it.
    /// </summary>
    public partial class BaseStairsGeometryAnalysis
    {
        protected BaseStairsGeometryAnalysis()
        {
        }

        protected BaseStairsGeometryAnalysis(ModelInstance modelInstance)
            : base(modelInstance)
        {
            _stairs = modelInstance == null ? null : modelInstance.Instance;
        }

        [Import]
        protected IBooleanOperationsUtils BooleanOperationsUtils { get; set; }

        /// <summary>
        /// The model the stair is in.
        /// </summary>
        private IRevitModel StairsModel
        {
            get
            {
                var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.CurrentModel;
            }
        }

        #region 草图楼梯

        /// <summary>
        /// The sketched stair analysed (its steps and directions).
        /// </summary>
        public StairsAddInData StairsAddInData { get; set; }

        protected BaseStairsAddInData BaseStairsAddInData
        {
            get { return StairsAddInData; }
        }

        /// <summary>
        /// How far the first run stands back where it arrives, and how far a departure reaches on.
        /// </summary>
        public double ArrivalBackOff { get; set; }

        public double DepartureExtensionDistance { get; set; }

        /// <summary>
        /// Whether the landings and runs are closed (their ends walled) rather than open.
        /// </summary>
        public bool IsCloseLanding { get; set; }

        public bool IsCloseRun { get; set; }

        /// <summary>
        /// The mortar under the treads and landings.
        /// </summary>
        public double BaseMortarThickness { get; set; }

        #endregion

        #region 基准面

        /// <summary>
        /// The stair's base plane: level, through its lowest point.
        /// </summary>
        public virtual void SetBasePlane()
        {
            var lowest = LowestPoint();
            _plane = lowest == null ? null : GeometryServices.CreationApplication.NewPlane(XYZ.BasisZ, lowest);
        }

        /// <summary>
        /// The stair's base plane for its supports: upright through its lowest point, looking the way the stair
        /// leaves.
        /// </summary>
        protected void SetBasePlane(bool isMonolithic, PlaneType departure, RelatedReferenceFaceEnum outDirection)
        {
            var lowest = LowestPoint();
            _plane = lowest == null ? null : GeometryServices.CreationApplication.NewPlane(departure.ToDirection(), lowest);
        }

        private XYZ LowestPoint()
        {
            var solid = GetOriginalSolid();
            return solid == null ? null : solid.Faces.Cast<IFace>().SelectMany(f => f.PointList).OrderBy(p => p.Z).FirstOrDefault();
        }

        #endregion

        #region 楼梯梁

        /// <summary>
        /// Takes out of the beams those whose solid is another's over again (the same volume and centre);
        /// the faces the beams meet each other by are given back.
        /// </summary>
        protected void RemoveDuplicateBeams(IList<ModelInstance> beams, out List<IFace> duplicateFaces)
        {
            duplicateFaces = new List<IFace>();
            var kept = new List<ModelInstance>();
            foreach (var beam in beams.ToList())
            {
                var solid = beam.GetSolid().Solid;
                if (solid == null)
                {
                    continue;
                }
                var twin = kept.FirstOrDefault(k => System.Math.Abs(k.GetSolid().Solid.Volume - solid.Volume) <= Tolerance.Vertex
                    && k.GetSolid().Solid.ComputeCentroid().IsAlmostEqualTo(solid.ComputeCentroid(), Tolerance.Vertex));
                if (twin != null)
                {
                    beams.Remove(beam);
                    continue;
                }
                foreach (var other in kept)
                {
                    duplicateFaces.AddRange(beam.GetSolid().Faces.Where(f => other.GetSolid().Faces.Any(o => o.IsAtTheSamePlaceFace(f))));
                }
                kept.Add(beam);
            }
        }

        /// <summary>
        /// The solid of the largest of the beams (the stair's own pieces taken off it); the stair's beam's when
        /// none is left.
        /// </summary>
        protected ISolid AnalysisOverlapBeamsSolid(IList<ModelInstance> beams, IList<ModelInstance> pieces, ModelInstance beam, List<IFace> duplicateFaces)
        {
            var largest = beams.Select(b => b.GetSolid().Solid).Where(s => s != null).OrderByDescending(s => s.Volume).FirstOrDefault()
                ?? beam.GetSolid().Solid;
            foreach (var piece in pieces.Select(p => p.GetSolid().Solid).Where(s => s != null))
            {
                largest = largest.DifferenceCorrectly(piece);
            }
            return largest;
        }

        #endregion
    }
}
