using System;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
	/// <summary>
	/// A time range of the time filter.
	/// </summary>
	public class TimeSlider
	{
		public DateTime StartTime { get; set; }

		public DateTime EndTime { get; set; }
	}
}
