using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DB.Component;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Filter
{
	/// <summary>
	/// Each map pairs a group number, layer or component class with a bool. Setters are private, so
	/// callers edit entries rather than replace maps.
	/// </summary>
	public class ComponentFilter
	{
		public IDictionary<string, bool> GroupNumberFilter
		{
			get;
			private set;
		}

		public IDictionary<DataEntity.ProjectDataEntity.Layer, bool> LayerFilter
		{
			get;
			private set;
		}

		public IDictionary<ComponentClass, bool> ComponentClassFilter
		{
			get;
			private set;
		}

		/// <summary>
		/// The filter's time filters, by their type.
		/// </summary>
		public IDictionary<Enum.TimeFilterType, ITimeFilter> timeFilter
		{
			get;
			private set;
		}

		/// <summary>
		/// When the components the filter selects were last taken.
		/// </summary>
		public System.DateTime timeCacheDateTime { get; set; }

		/// <summary>
		/// The options the calculation filter applies.
		/// </summary>
		public Option.CalculateFilterOption calculateFilterOption { get; set; }

		public void Clear()
		{
		}

		public ComponentFilter()
		{
			GroupNumberFilter = new Dictionary<string, bool>();
			LayerFilter = new Dictionary<DataEntity.ProjectDataEntity.Layer, bool>();
			ComponentClassFilter = new Dictionary<ComponentClass, bool>();
			timeFilter = new Dictionary<Enum.TimeFilterType, ITimeFilter>
			{
				{ Enum.TimeFilterType.TaskTimeFilter, new TaskTimeFilter() },
				{ Enum.TimeFilterType.SpecificTimeFilter, new SpecificTimeFilter() }
			};
			calculateFilterOption = new Option.CalculateFilterOption();
		}
	}
}
