/*
 * A UV bounding box with settable Min and Max corners; it is not disposable.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IBoundingBoxUV
	{
		IUV Min { get; set; }
		IUV Max { get; set; }
	}
}
