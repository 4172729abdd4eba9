/*
 * Declares boundary options: which SpatialElementBoundaryLocation to use and whether to store free
 * boundary faces.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISpatialElementBoundaryOptions
    {
        SpatialElementBoundaryLocation SpatialElementBoundaryLocation { get; set; }
		bool StoreFreeBoundaryFaces { get; set; }
    }
}
