/*
 * View kinds with sparse values: 0 to 8, 10 to 12, 115 to 125, and 214. Undefined is zero and is
 * the default of an unset field.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum ViewType
	{
		Undefined = 0,
		FloorPlan = 1,
		CeilingPlan = 2,
		Elevation = 3,
		ThreeD = 4,
		Schedule = 5,
		DrawingSheet = 6,
		ProjectBrowser = 7,
		Report = 8,
		DraftingView = 10,
		Legend = 11,
		SystemBrowser = 12,
		EngineeringPlan = 115,
		AreaPlan = 116,
		Section = 117,
		Detail = 118,
		CostReport = 119,
		LoadsReport = 120,
		PresureLossReport = 121,
		ColumnSchedule = 122,
		PanelSchedule = 123,
		Walkthrough = 124,
		Rendering = 125,
		Internal = 214,
	}
}
