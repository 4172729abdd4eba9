/*
 * Settings for an IFC export: schema version, filter view, space boundary level, base quantities,
 * family mapping file, and wall and column splitting.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IIFCExportOptions
	{
		bool ExportBaseQuantities { get; set; }
		string FamilyMappingFile { get; set; }
		IFCVersion FileVersion { get; set; }
		IElementId FilterViewId { get; set; }
		int SpaceBoundaryLevel { get; set; }
		bool WallAndColumnSplitting { get; set; }
	}
}
