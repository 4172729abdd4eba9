/*
 * A time filter that maps each ComponentTime to a bool in TaskFilter; the constructor creates that
 * dictionary empty.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Enum;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Filter
{
	public class TaskTimeFilter : ITimeFilter
	{
		public IDictionary<ComponentTime, bool> TaskFilter
		{
			get;
			private set;
		}

		public TimeFilterType FilterType
		{
			get
			{
				// Returns default(TimeFilterType), the enum's zero value.
				return default(TimeFilterType);
			}
		}

		public void Clear()
		{
		}

		public TaskTimeFilter()
		{
			TaskFilter = new Dictionary<ComponentTime, bool>();
		}
	}
}
