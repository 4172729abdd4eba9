using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries
{
    /// <summary>
    /// The parse of a run cast in one piece with its landings: its axes and its top, bottom, side, riser
    /// and soffit faces, and its faces less those of the landing parts.
    /// </summary>
    public partial class MonolithicRunGeometry
    {
        /// <summary>
        /// Up (the axis the run's levels are read along).
        /// </summary>
        public XYZ ExtrusionAxis { get; private set; }

        /// <summary>
        /// Level, across the run.
        /// </summary>
        public XYZ SideDirection { get; private set; }

        /// <summary>
        /// Level, down the run (the way its soffit falls).
        /// </summary>
        public XYZ BottomSideDirection { get; private set; }

        /// <summary>
        /// The highest face turned up.
        /// </summary>
        public IFace TopFace { get; private set; }

        /// <summary>
        /// The lowest face turned down or sloping down.
        /// </summary>
        public IFace BottomFace { get; private set; }

        /// <summary>
        /// The largest upright face looking across the run.
        /// </summary>
        public IFace SideFace { get; private set; }

        /// <summary>
        /// The sloping soffit; null for a run with a level soffit.
        /// </summary>
        public IFace WaveFace { get; private set; }

        /// <summary>
        /// The lowest upright face looking down the run (the first riser).
        /// </summary>
        public IFace RiserFace { get; private set; }

        private void ParseLandingFaces()
        {
            var faces = this.marshSolid.Faces.Cast<IFace>().ToList();
            ExtrusionAxis = XYZ.BasisZ;
            var treads = faces.Where(f => f.FaceDirectionType == FaceDirectionType.Up).OrderBy(f => f.GetCentre().Z).ToList();
            if (this.runDirection == null && treads.Count > 1)
            {
                var rise = treads.Last().GetCentre() - treads.First().GetCentre();
                this.runDirection = new XYZ(rise.X, rise.Y, 0.0).Normalize();
            }
            var run = this.runDirection ?? XYZ.BasisX;
            SideDirection = ExtrusionAxis.CrossProduct(run).Normalize();
            BottomSideDirection = run.Negate();
            TopFace = treads.LastOrDefault();
            BottomFace = faces.Where(f => f.NormalPoint.Z < -Tolerance.Angle).OrderBy(f => f.GetCentre().Z).FirstOrDefault();
            WaveFace = faces.FirstOrDefault(f => f.FaceDirectionType == FaceDirectionType.IndexDirction && f.NormalPoint.Z < 0.0);
            var upright = faces.Where(f => f.FaceDirectionType == FaceDirectionType.ElevationDirection).ToList();
            SideFace = upright.Where(f => Math.Abs(Math.Abs(f.NormalPoint.DotProduct(SideDirection)) - 1.0) < Tolerance.Angle).OrderByDescending(f => f.Area).FirstOrDefault();
            RiserFace = upright.Where(f => ExtrusionAnalyzerServices.Looks(f, run.Negate(), Tolerance.Angle)).OrderBy(f => f.GetCentre().Z).FirstOrDefault();
            this.boundingRamp = WaveFace;
            this.marshGeomRef = BottomFace == null ? null : GeometryServices.CreationApplication.NewPlane(BottomFace.NormalPoint, BottomFace.GetCentre());
            // A run whose treads are all no deeper than a tread is a run alone, with no landing cast on.
            this.likeMonolith = treads.All(f => Depth(f, run) <= this.avTreadMinWidth + this.minWidth);
        }

        /// <summary>
        /// The run's faces less the tops of its landing parts (treads deeper than a tread and a run's width).
        /// </summary>
        private void CutLandingSolids()
        {
            var run = this.runDirection ?? XYZ.BasisX;
            MonolithicCuttedFaces = this.marshSolid.Faces.Cast<IFace>()
                .Where(f => f.FaceDirectionType != FaceDirectionType.Up || Depth(f, run) <= this.avTreadMinWidth + this.minWidth).ToList();
        }

        private static double Depth(IFace face, XYZ direction)
        {
            var along = face.PointList.Select(p => p.DotProduct(direction)).ToList();
            return along.Max() - along.Min();
        }
    }
}
