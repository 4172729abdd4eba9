/*
 * Wraps a Revit SpatialElementBoundaryOptions, which the public constructor creates fresh. Callers
 * can set the boundary location and the free-face flag before passing the wrapper to
 * SpatialElement.GetBoundarySegments.
 */
namespace BriraLin.RvtWrapper.DB
{
    public class SpatialElementBoundaryOptions : BriraLin.RvtWrapper.Core.DB.ISpatialElementBoundaryOptions
    {
        private Autodesk.Revit.DB.SpatialElementBoundaryOptions rvtSpatialElementBoundaryOptions;

        public Autodesk.Revit.DB.SpatialElementBoundaryOptions RvtSpatialElementBoundaryOptions
        {
            get
            {
                return this.rvtSpatialElementBoundaryOptions;
            }
            // Replacing the Revit object changes what every property below reads and writes, since
            // they all use this same field.
            set
            {
                this.rvtSpatialElementBoundaryOptions = value;
            }
        }

        public SpatialElementBoundaryOptions()
        {
            this.RvtSpatialElementBoundaryOptions = new Autodesk.Revit.DB.SpatialElementBoundaryOptions();
        }

        public BriraLin.RvtWrapper.Core.DB.SpatialElementBoundaryLocation SpatialElementBoundaryLocation
        {
			get
			{
				// The enum cast maps by numeric value in both directions, so the two
				// SpatialElementBoundaryLocation enums must number their members alike.
				return (BriraLin.RvtWrapper.Core.DB.SpatialElementBoundaryLocation)this.rvtSpatialElementBoundaryOptions.SpatialElementBoundaryLocation;
			}
            
			set
			{
				(this.RvtSpatialElementBoundaryOptions).SpatialElementBoundaryLocation =
					(Autodesk.Revit.DB.SpatialElementBoundaryLocation)value;
			}
        }

        public bool StoreFreeBoundaryFaces
        {
			get
			{
				return this.rvtSpatialElementBoundaryOptions.StoreFreeBoundaryFaces;
			}
            
			set
			{
				(this.RvtSpatialElementBoundaryOptions).StoreFreeBoundaryFaces = value;
			}
        }
    }
}
