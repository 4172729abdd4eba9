/*
 * Per-wall record that links to other wall records and holds the wall's exterior, interior and
 * center curves, its model instance, and flags and counts set by other code. ReverseExterior keeps
 * these consistent: it reverses all three curves together, then passes the reversed exterior curve
 * to the exterior wall and marks that wall flipped. The private helpers build an arc with its
 * normal reversed and project points and arcs into the XY plane of a translated frame.
 */
namespace BriraLin.RAC.Core.ExteriorWallDatas
{
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RvtWrapper.Core.Creation;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RAC.Core.DB.Component;

    public class WallExtraData
    {
        /// <summary>
        /// Links to neighbouring records, so several records can form a chain along a run of walls.
        /// </summary>
        public WallExtraData PreviousWallData { get; set; }

        public WallExtraData EndWallData { get; set; }

        public ModelInstance WallInstance { get; set; }

        public bool IsOriginal { get; set; }

        public ICurve ExteriorCurve { get; set; }

        public ICurve InteriorCurve { get; set; }

        public ICurve CenterCurve { get; set; }

        public IWall ExteriorWall { get; set; }

        /// <summary>
        /// A null ExteriorCurve means there is nothing to reverse, so the call returns and leaves
        /// everything unchanged. Otherwise the center and interior curves must also be non-null.
        /// The curves are reversed before the wall calls, so OnCreatingWall receives the already
        /// reversed exterior curve.
        /// </summary>
        public void ReverseExterior()
        {
            if (this.ExteriorCurve == null)
            {
                return;
            }

            this.ExteriorCurve = this.ExteriorCurve.CreateReversed();
            this.CenterCurve = this.CenterCurve.CreateReversed();
            this.InteriorCurve = this.InteriorCurve.CreateReversed();
            this.ExteriorWall.OnCreatingWall(this.ExteriorCurve);
            this.ExteriorWall.SetFlippedExterior();
        }

        public bool IsCurrentLayerComponent { get; set; }

        /// <summary>The wall the data is of.</summary>
        public IWall Wall { get; set; }

        /// <summary>The wall's unique id.</summary>
        public string WallUniqueId { get; set; }

        /// <summary>The model (document) the wall is in.</summary>
        public string DocumentModel { get; set; }

        /// <summary>The id of the model the data was kept for (its DocumentModel).</summary>
        public string ID { get { return DocumentModel; } }

        /// <summary>The storey the data was kept for.</summary>
        public System.Guid UsedLayerId { get; set; }

        /// <summary>Whether the wall is exterior (judged or set), and the component type it was given as such.</summary>
        public bool IsExterior { get; set; }

        /// <summary>
        /// Nullable: null means no component type has been given to the wall yet.
        /// </summary>
        public BriraLin.RAC.Core.DB.Component.Types.ComponentType? ComponentType { get; set; }

        /// <summary>What the judgement by the neighbouring rooms expects the wall to be.</summary>
        public bool ExpectExteriorWall { get; set; }

        public bool ExpectInteriorWall { get; set; }

        /// <summary>How many rooms of the storey the wall's midpoint lies in, and how many it lies outside.</summary>
        public int InteriorPlotEvenBinary { get; set; }

        public int ExteriorPlotEvenBinary { get; set; }

        public bool ManualSet { get; set; }

        public bool HasDealedOrientation { get; set; }

        /// <summary>
        /// Which side of the wall bounds the room.
        /// </summary>
        public BoundaryType RoomBoundaryType { get; set; }

        private void CreateWallBoundaryInteriorCurve()
        {
            double offset = 0;

            IParameter thicknessPara = this.WallInstance.IWall.get_Parameter("Width");
            WallExtraData wall = this;
            
            if(wall.RoomBoundaryType == BoundaryType.Left)
            {
                offset = 0;
                return;
            }
            else if (wall.RoomBoundaryType == BoundaryType.Middle)
            {
                offset = 0.5 * thicknessPara.AsDouble();
                return;
            }
            else if(wall.RoomBoundaryType == BoundaryType.Right)
            {
                offset = thicknessPara.AsDouble();
                return;
            }
        }

        /// <summary>
        /// The new arc keeps the radius, end parameters and XDirection but negates YDirection,
        /// which flips the normal because X × (−Y) = −(X × Y). The center is first projected into
        /// the plane at the given elevation.
        /// </summary>
        private IArc GetReversedArc(ICreationApplication creationApp, IArc arc, double elevation)
        {
            XYZ ixyz = this.ProjectToPlane(arc.Center, creationApp.NewTransformTranslation(new XYZ(0.0, 0.0, elevation)));
            return creationApp.NewArc(ixyz, arc.Radius, arc.GetEndParameter(0), arc.GetEndParameter(1), arc.YDirection.Multiply(-1.0).Normalize(), arc.XDirection);
        }

        /// <summary>
        /// Subtracting the frame origin and dotting with BasisX and BasisY gives the point's
        /// in-plane coordinates, with Z dropped. For a pure translation the bases are the world
        /// axes, so the point (5, 3, 10) with origin (0, 0, 10) gives (5, 3, 0).
        /// </summary>
        private XYZ ProjectToPlane(XYZ point, ITransform transform)
        {
            XYZ xyz = point.Subtract(transform.Origin);
            double x = xyz.DotProduct(transform.BasisX);
            double y = xyz.DotProduct(transform.BasisY);
            return new XYZ(x, y, 0.0);
        }

        /// <summary>
        /// Same projection as the overload above, but the subtracted origin is passed in separately
        /// instead of being taken from the translation, so only the bases come from the frame.
        /// </summary>
        private XYZ ProjectToPlane(XYZ point, double elevation, XYZ origin, ICreationApplication creationApp)
        {
            ITransform plane3D = creationApp.NewTransformTranslation(new XYZ(0.0, 0.0, elevation));
            XYZ xyz = new XYZ(point.X, point.Y, point.Z);
            xyz = xyz.Subtract(origin);
            double x = xyz.DotProduct(plane3D.BasisX);
            double y = xyz.DotProduct(plane3D.BasisY);
            return new XYZ(x, y, 0.0);
        }

        /// <summary>
        /// Evaluate with true takes normalized parameters, so 0 and 1 give the start and end
        /// points. The start point plus the flattened start-to-end vector equals the flattened end
        /// point: a start of (1, 2, 5) and an end of (4, 6, 5) give (4, 6, 0).
        /// </summary>
        private XYZ ProjectToPlane(IArc arc, ICreationApplication creationApp)
        {

            XYZ ixyz = arc.Evaluate(0.0, true);
            XYZ ixyz2 = new XYZ(ixyz.X, ixyz.Y, 0.0);
            XYZ ixyz3 = arc.Evaluate(1.0, true);
            XYZ xyz = new XYZ(ixyz3.X - ixyz.X, ixyz3.Y - ixyz.Y, 0.0);
            xyz = xyz.Add(ixyz2);
            // A downward normal marks an arc running the other way round. For such an arc, the
            // start point of the arc rebuilt with its normal flipped is projected instead.
            if (arc.Normal.Z < 0.0)
            {
                IArc reversedArc = this.GetReversedArc(creationApp, arc, 0.0);
                XYZ xyz3 = this.ProjectToPlane(reversedArc.Evaluate(0.0, true), creationApp.NewTransformTranslation(new XYZ(0.0, 0.0, 0.0)));
                return new XYZ(xyz3.X, xyz3.Y, 0.0);
            }
            return xyz;
        }
    }
}
