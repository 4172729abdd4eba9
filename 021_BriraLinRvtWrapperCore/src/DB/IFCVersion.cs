/*
 * IFC schema versions for export options; each member has an explicit value, with gaps between the
 * values.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum IFCVersion
	{
		Default = 0,
		IFCBCA = 8,
		IFC2x2 = 9,
		IFC2x3 = 10,
		IFCCOBIE = 17,
		IFC2x3CV2 = 21,
		IFC4 = 23
	}
}
