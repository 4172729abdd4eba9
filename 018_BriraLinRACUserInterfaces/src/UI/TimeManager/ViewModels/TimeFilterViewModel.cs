/*
 * Backs a time and task filter panel: it mirrors check boxes, a mode and a date range, and pushes
 * those choices into a statistics filter manager. The date setters write straight to the manager's
 * start and end time filters. TimeSwitch copies the enable flags and the mode in one step, then
 * asks the show-statistics command to recheck whether it can run. The three task commands apply a
 * bulk selection to every task group and then to the manager's task option, so the view and the
 * filter stay in step. GetMin and GetMax pick range bounds from a component's dates, with fixed
 * fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Core.DB.Filter.Option;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.UserInterfaces.UI.FilterViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
	public partial class TimeFilterViewModel : NotificationObject
	{
		/// <summary>
		/// Static, so the expanded state is shared by every instance of this view model; its setter
		/// raises no change notification.
		/// </summary>
		private static bool _isExpanded;

		private bool _canUseTime;

		private bool _timeIsChecked;

		private int _timeMode;

		private bool _isAdded;

		private bool _taskIsChecked;

		private DateTime _startTime;

		private DateTime _endTime;

		private IList<TaskGroupViewModel> _taskList;

		private ICommand _taskSelectAll;

		private ICommand _taskClearAll;

		private ICommand _taskReverseAll;

		public static bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				if (value != _isExpanded)
				{
					_isExpanded = value;
				}
			}
		}

		public bool CanUseTime
		{
			get
			{
				return _canUseTime;
			}
			set
			{
				if (value != _canUseTime)
				{
					_canUseTime = value;
					RaisePropertyChanged("CanUseTime");
				}
			}
		}

		public bool TimeIsChecked
		{
			get
			{
				return _timeIsChecked;
			}
			set
			{
				if (value != _timeIsChecked)
				{
					_timeIsChecked = value;
					RaisePropertyChanged("TimeIsChecked");
				}
			}
		}

		public int TimeMode
		{
			get
			{
				return _timeMode;
			}
			set
			{
				if (value != _timeMode)
				{
					_timeMode = value;
					RaisePropertyChanged("TimeMode");
				}
			}
		}

		public bool IsAdded
		{
			get
			{
				return _isAdded;
			}
			set
			{
				_isAdded = value;
				RaisePropertyChanged("IsAdded");
			}
		}

		public bool TaskIsChecked
		{
			get
			{
				return _taskIsChecked;
			}
			set
			{
				if (value != _taskIsChecked)
				{
					_taskIsChecked = value;
					RaisePropertyChanged("TaskIsChecked");
				}
			}
		}

		public DateTime StartTime
		{
			get
			{
				return _startTime;
			}
			set
			{
				if (value != _startTime)
				{
					_startTime = value;
					RaisePropertyChanged("StartTime");
					// With no manager assigned, only the local field changes and nothing reaches
					// the filter.
					if (_manager != null)
					{
						_manager.StartTimeFilter.StartTime = _startTime;
					}
				}
			}
		}

		public DateTime EndTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				if (value != _endTime)
				{
					_endTime = value;
					RaisePropertyChanged("EndTime");
					if (_manager != null)
					{
						_manager.EndTimeFilter.EndTime = _endTime;
					}
				}
			}
		}

		public IList<TaskGroupViewModel> TaskList
		{
			get
			{
				return _taskList;
			}
			set
			{
				_taskList = value;
				RaisePropertyChanged("TaskList");
			}
		}

		public ICommand TaskSelectAll
		{
			get
			{
				return _taskSelectAll;
			}
			set
			{
				_taskSelectAll = value;
				RaisePropertyChanged("TaskSelectAll");
			}
		}

		public ICommand TaskClearAll
		{
			get
			{
				return _taskClearAll;
			}
			set
			{
				_taskClearAll = value;
				RaisePropertyChanged("TaskClearAll");
			}
		}

		public ICommand TaskReverseAll
		{
			get
			{
				return _taskReverseAll;
			}
			set
			{
				_taskReverseAll = value;
				RaisePropertyChanged("TaskReverseAll");
			}
		}

		/// <summary>
		/// Updates each group's selection first, then the manager's task option. TaskList must be
		/// assigned before the command runs, because a null list throws in the loop.
		/// </summary>
		private void OnTaskSelectAll()
		{
			foreach (TaskGroupViewModel taskListItem in TaskList)
			{
				taskListItem.SelectAll();
			}
			_manager.TaskFilter.TaskOption.SelectAll();
		}

		private void OnTaskClearAll()
		{
			foreach (TaskGroupViewModel taskListItem in TaskList)
			{
				taskListItem.ClearAll();
			}
			_manager.TaskFilter.TaskOption.ClearAll();
		}

		private void OnTaskReverseAll()
		{
			foreach (TaskGroupViewModel taskListItem in TaskList)
			{
				taskListItem.ReverseAll();
			}
			_manager.TaskFilter.TaskOption.ReverseAll();
		}

		/// <summary>
		/// A reset reopens the panel and returns to mode 0, which TimeSwitch maps to enabling
		/// rather than deleting.
		/// </summary>
		private void OnFilterReset(TimeFilterOption obj)
		{
			IsExpanded = true;
			TimeMode = 0;
		}

		private void OnUseTimeChanged(ITimeFilter t)
		{
			// Flips IsAdded whenever it equals the filter's Enabled flag, so afterwards IsAdded is
			// always the opposite: Enabled true gives false, and Enabled false gives true.
			if (t.Enabled == IsAdded)
			{
				IsAdded = !IsAdded;
			}
		}

		private void TimeSwitch()
		{
			// Both filters require CanUseTime; when it is false, time and task filtering are off
			// whatever the boxes say.
			_manager.TimeFilter.IsUseTime = CanUseTime && TimeIsChecked;
			_manager.TaskFilter.IsUseTask = CanUseTime && TaskIsChecked;
			// The mode is applied only while time filtering is on: mode 0 sets enable, mode 1 sets
			// delete, and any other value clears both.
			if (_manager.TimeFilter.IsUseTime)
			{
				_manager.EnableTimeFilter.IsEnable = TimeMode == 0;
				_manager.DeleteTimeFilter.IsDelete = TimeMode == 1;
				_manager.ShowStatisticsCommand.RaiseCanExecuteChanged();
			}
		}

		public TimeFilterViewModel(ICalculateFilterManager manager)
			: this((IStatisticsFilterManager)manager)
		{
		}

		public TimeFilterViewModel(IStatisticsFilterManager manager)
		{
			_manager = manager;
			TaskSelectAll = new DelegateCommand(OnTaskSelectAll);
			TaskClearAll = new DelegateCommand(OnTaskClearAll);
			TaskReverseAll = new DelegateCommand(OnTaskReverseAll);
		}

		/// <summary>
		/// Returns the first set start date in the order estimation, design, plan. A null time, or
		/// one with all three dates unset, gives a fixed fallback date.
		/// </summary>
		private DateTime GetMin(ComponentTime time)
		{
			if (time == null)
			{
				return new DateTime(2014, 4, 1);
			}
			if (time.EstimationStart != default(DateTime))
			{
				return time.EstimationStart;
			}
			if (time.DesignStart != default(DateTime))
			{
				return time.DesignStart;
			}
			if (time.PlanStart != default(DateTime))
			{
				return time.PlanStart;
			}
			return new DateTime(2014, 4, 1);
		}

		/// <summary>
		/// Walks the end dates from the latest phase back, CompleteEnd first and PlanEnd last, and
		/// returns the first one that is set, or a fixed fallback date if none is. For example,
		/// with only DesignEnd and PlanEnd set it returns DesignEnd.
		/// </summary>
		private DateTime GetMax(ComponentTime time)
		{
			if (time == null)
			{
				return new DateTime(2016, 12, 31);
			}
			if (time.CompleteEnd != default(DateTime))
			{
				return time.CompleteEnd;
			}
			if (time.RectifyEnd != default(DateTime))
			{
				return time.RectifyEnd;
			}
			if (time.HandoverEnd != default(DateTime))
			{
				return time.HandoverEnd;
			}
			if (time.TestEnd != default(DateTime))
			{
				return time.TestEnd;
			}
			if (time.ConstEnd != default(DateTime))
			{
				return time.ConstEnd;
			}
			if (time.PrepareEnd != default(DateTime))
			{
				return time.PrepareEnd;
			}
			if (time.PurchaseEnd != default(DateTime))
			{
				return time.PurchaseEnd;
			}
			if (time.CheckEnd != default(DateTime))
			{
				return time.CheckEnd;
			}
			if (time.DesignEnd != default(DateTime))
			{
				return time.DesignEnd;
			}
			if (time.PlanEnd != default(DateTime))
			{
				return time.PlanEnd;
			}
			return new DateTime(2016, 12, 31);
		}
	}
}
