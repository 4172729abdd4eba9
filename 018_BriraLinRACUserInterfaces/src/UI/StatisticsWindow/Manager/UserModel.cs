/*
 * Plain bag of the statistics settings with no logic of its own; the one instance UserManager
 * creates lives as long as ManagerFacade's static UserManager, so values set here carry over
 * between dialog openings in a session.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
	/// <summary>
	/// The statistics settings the user chose last: what the statistics takes in and its time filter.
	/// </summary>
	public class UserModel
	{
		public bool IsClearHistory { get; set; }
		public bool IsGroupStatistics { get; set; }
		public bool IsFloorStatistics { get; set; }
		public bool IsComponentGroupStatistics { get; set; }
		public bool IsTimeStatistics { get; set; }
		/// <summary>
		/// Starts null, not empty, because it has no initializer, so readers must check for null
		/// before using it.
		/// </summary>
		public List<string> ClaseCategory { get; set; }
		public int ExpanderType { get; set; }
		public int TimeMode { get; set; }
		public int TimeFilterType { get; set; }
		public bool IsDeactivated { get; set; }
		public bool IsComponentSelected { get; set; }
		/// <summary>
		/// Each time bound below stays DateTime.MinValue until a dialog sets it.
		/// </summary>
		public DateTime CreateStartTime { get; set; }
		public DateTime CreateEndTime { get; set; }
		public DateTime ReviseStartTime { get; set; }
		public DateTime ReviseEndTime { get; set; }
		public DateTime ApproveStartTime { get; set; }
		public DateTime ApproveEndTime { get; set; }
		public string SelectComponentType { get; set; }
		public bool CreateStatus { get; set; }
		public bool ReviseStatus { get; set; }
		public bool ApproveStatus { get; set; }
		public int BimCreateType { get; set; }
		public int BimReviseType { get; set; }
		public int BimApproveType { get; set; }
	}
}
