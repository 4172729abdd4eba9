/*
 * Lists where a spatial boundary is taken: finish, center, core boundary or core center.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum SpatialElementBoundaryLocation
    {    
	  Finish,
	  Center,
	  CoreBoundary,
	  CoreCenter
    }
}
