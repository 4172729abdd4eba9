using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
	/// <summary>
	/// The statistics dialog's half of the statistics manager: what the statistics takes in (history
	/// cleared or kept; by group, floor, component group; the component group chosen; the time
	/// filter) over this product's component classes. The other half (StatisticsManager.cs, another
	/// product's rebar statistics) stays out of the build.
	/// </summary>
	[Export(typeof(StatisticsManager))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public partial class StatisticsManager
	{
		public UIApplication UIApplication { get; set; }

		/// <summary>
		/// 是否清除历史记录
		/// </summary>
		public bool IsClearHistory { get; set; }

		public bool IsGroupStatistics { get; set; }

		public bool IsFloorStatistics { get; set; }

		public bool IsComponentGroupStatistics { get; set; }

		/// <summary>
		/// The component classes the statistics is narrowed to (null: all).
		/// </summary>
		public ComponentGroup SelectedComponentGroup { get; set; }

		public TimeFilterViewModel TimeFilterViewModel { get; private set; }

		/// <summary>
		/// The names of the project's component classes the statistics sorts by.
		/// </summary>
		public List<string> ClassificationList { get; private set; }

		/// <summary>
		/// Gives the statistics its time filter (a new one: nothing chosen).
		/// </summary>
		public void AddFilter()
		{
			TimeFilterViewModel = new TimeFilterViewModel();
		}

		/// <summary>
		/// Reads the project's component classes, in their groups' order.
		/// </summary>
		public void UpdateData()
		{
			var groupManager = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
			ClassificationList = groupManager.ComponentClasses.Values.SelectMany(classes => classes).Select(c => c.Name).Distinct().ToList();
		}
	}
}
