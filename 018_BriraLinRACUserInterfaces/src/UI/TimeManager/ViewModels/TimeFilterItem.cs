namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
	/// <summary>
	/// A choice of the time filter: its value and whether it is ticked.
	/// </summary>
	public class TimeFilterItem
	{
		public string Value { get; set; }

		public bool IsSelect { get; set; }
	}
}
