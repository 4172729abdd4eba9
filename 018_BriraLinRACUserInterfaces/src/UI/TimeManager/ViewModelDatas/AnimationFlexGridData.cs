/*
 * Holds one grid row as a Prism notification object: status, name, linked model instances,
 * scheduled and actual start and end dates, and a total cost. Each setter raises PropertyChanged
 * every time, even when the value is unchanged. Each date setter also announces its matching
 * read-only text property, so a bound view refreshes both the date and its formatted string.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
	public class AnimationFlexGridData : NotificationObject
	{
		private string _status;

		private string _name;

		private IList<ModelInstance> _componentList;

		private DateTime _scheduleStart;

		private DateTime _scheduleEnd;

		private DateTime _realStart;

		private DateTime _realEnd;

		private double _totalCost;

		public string Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
				RaisePropertyChanged("Status");
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		public IList<ModelInstance> ComponentList
		{
			get
			{
				return _componentList;
			}
			set
			{
				_componentList = value;
				RaisePropertyChanged("ComponentList");
			}
		}

		public DateTime ScheduleStart
		{
			get
			{
				return _scheduleStart;
			}
			set
			{
				_scheduleStart = value;
				RaisePropertyChanged("ScheduleStart");
				// The string form is computed from the date and has no setter of its own, so it
				// must be announced here or bound text would stay stale.
				RaisePropertyChanged("ScheduleStartString");
			}
		}

		public string ScheduleStartString
		{
			get
			{
				// An unset date (the DateTime default) shows as empty text. Any other value uses
				// the current culture's short date format, which drops the time of day.
				if (!(ScheduleStart == default(DateTime)))
				{
					return ScheduleStart.ToShortDateString();
				}
				return "";
			}
		}

		public DateTime ScheduleEnd
		{
			get
			{
				return _scheduleEnd;
			}
			set
			{
				_scheduleEnd = value;
				RaisePropertyChanged("ScheduleEnd");
				RaisePropertyChanged("ScheduleEndString");
			}
		}

		public string ScheduleEndString
		{
			get
			{
				if (!(ScheduleEnd == default(DateTime)))
				{
					return ScheduleEnd.ToShortDateString();
				}
				return "";
			}
		}

		public DateTime RealStart
		{
			get
			{
				return _realStart;
			}
			set
			{
				_realStart = value;
				RaisePropertyChanged("RealStart");
				RaisePropertyChanged("RealStartString");
			}
		}

		public string RealStartString
		{
			get
			{
				if (!(RealStart == default(DateTime)))
				{
					return RealStart.ToShortDateString();
				}
				return "";
			}
		}

		public DateTime RealEnd
		{
			get
			{
				return _realEnd;
			}
			set
			{
				_realEnd = value;
				RaisePropertyChanged("RealEnd");
				RaisePropertyChanged("RealEndString");
			}
		}

		public string RealEndString
		{
			get
			{
				if (!(RealEnd == default(DateTime)))
				{
					return RealEnd.ToShortDateString();
				}
				return "";
			}
		}

		public double TotalCost
		{
			get
			{
				return _totalCost;
			}
			set
			{
				_totalCost = value;
				RaisePropertyChanged("TotalCost");
			}
		}

		/// <summary>
		/// Copies only Status and Name from the plan data. The dates stay at their default, so all
		/// four date strings read empty and TotalCost reads 0 until they are set later.
		/// </summary>
		public AnimationFlexGridData(UserPlanViewModelData data)
		{
			Status = data.Status;
			Name = data.Name;
		}
	}
}
