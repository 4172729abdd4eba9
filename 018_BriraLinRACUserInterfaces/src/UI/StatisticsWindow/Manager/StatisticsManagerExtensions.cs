using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
	/// <summary>
	/// What the statistics dialog asks of the component group and model managers.
	/// </summary>
	public static class StatisticsManagerExtensions
	{
		/// <summary>
		/// Hands the caller the component group the statistics is narrowed to: the project's
		/// component classes of the chosen component types.
		/// </summary>
		public static void InitializeFiltered(this IComponentGroupManager groupManager, IList<ComponentType> componentTypes,
			Action<object> setFilteredGroup, Func<IRevitModel> getModel)
		{
			var components = componentTypes.Select(groupManager.GetComponent).Where(c => c != null).ToList();
			setFilteredGroup(new ComponentGroup { Components = components });
		}

		/// <summary>
		/// This product's group manager keeps no narrowed group (the caller holds it): nothing to drop.
		/// </summary>
		public static void Dispose(this IComponentGroupManager groupManager)
		{
		}

		/// <summary>
		/// This product's model manager keeps no document of its own beside the project models:
		/// nothing to clear.
		/// </summary>
		public static void ClearOpenDocument(this IRevitModelManager revitModelManager)
		{
		}
	}
}
