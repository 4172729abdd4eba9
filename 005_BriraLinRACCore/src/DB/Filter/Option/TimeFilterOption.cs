/*
 * Groups the settings for applying a time filter: its time mode, its filter type and the
 * AddToConversion switch.
 */
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.Filter.Option
{
	public class TimeFilterOption
	{
		public TimeMode TimeMode
		{
			get;
			set;
		}

		public bool AddToConversion
		{
			get;
			set;
		}

		public TimeFilterType FilterType
		{
			get;
			set;
		}

		public TimeFilterOption()
		{
		}
	}
}
