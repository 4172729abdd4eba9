/*
 * A time filter that always reports the Specific type and keeps one start and end time, which only
 * SetTime changes. TimeIsSetted is a separate flag that SetTime leaves unchanged.
 */
using BriraLin.RAC.Core.DB.Enum;
using System;

namespace BriraLin.RAC.Core.DB.Filter
{
	public class SpecificTimeFilter : ITimeFilter
	{
		public bool TimeIsSetted
		{
			get;
			set;
		}

		public DateTime StartTime
		{
			get;
			private set;
		}

		public DateTime EndTime
		{
			get;
			private set;
		}

		/// <summary>
		/// When the components the time filter selects were last taken.
		/// </summary>
		public DateTime timeCacheDateTime { get; set; }

		public TimeFilterType FilterType
		{
			get
			{
				return TimeFilterType.Specific;
			}
		}

		/// <summary>
		/// Stores both bounds as given, without checking that the start comes before the end.
		/// </summary>
		public void SetTime(DateTime startTime, DateTime endTime)
		{
			StartTime = startTime;
			EndTime = endTime;
		}

		public void Clear()
		{
		}

		public SpecificTimeFilter()
		{
		}
	}
}
