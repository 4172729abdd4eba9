using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
	/// <summary>
	/// The time filter's choices the statistics dialog keeps in the user's settings: whether the
	/// statistics is narrowed by time, the creation/revision/approval ranges and statuses, the
	/// component type and the workers chosen. Nothing is chosen at first.
	/// </summary>
	public partial class TimeFilterViewModel
	{
		public bool IsTimeStatistics { get; set; }

		public int ExpanderType { get; set; }

		public int TimeFilterType { get; set; }

		public int TimeMode { get; set; }

		public bool IsDeactivated { get; set; }

		public bool IsComponentSelected { get; set; }

		public TimeSlider CreateTimeSlider { get; } = new TimeSlider();

		public TimeSlider ReviseTimeSlider { get; } = new TimeSlider();

		public TimeSlider ApproveTimeSlider { get; } = new TimeSlider();

		/// <summary>
		/// The component types to choose from (none listed: no type chosen).
		/// </summary>
		public IList<TimeFilterItem> SelectComponentType { get; } = new List<TimeFilterItem>();

		/// <summary>
		/// The statuses, in this order: created, revised, approved.
		/// </summary>
		public IList<TimeFilterItem> TimeStatusList { get; } = new List<TimeFilterItem>
		{
			new TimeFilterItem { Value = "创建" }, new TimeFilterItem { Value = "修改" }, new TimeFilterItem { Value = "审核" },
		};

		public BimWorkerSelection BimCreatorSelection { get; } = new BimWorkerSelection();

		public BimWorkerSelection BimReviserSelection { get; } = new BimWorkerSelection();

		public BimWorkerSelection BimApprolverSelection { get; } = new BimWorkerSelection();
	}
}
