/*
 * Holds the switches a statistics run reads; unlike CalculateFilterOption, its constructor creates
 * a TimeFilterOption, so that property starts non-null.
 */
namespace BriraLin.RAC.Core.DB.Filter.Option
{
	public class StatisticsFilterOption
	{
		public bool ClearHistoryData
		{
			get;
			set;
		}

		public bool ExportPhysicalVolumeAndZuoFa
		{
			get;
			set;
		}

		public bool UseTimeFilter
		{
			get;
			set;
		}

		public TimeFilterOption TimeFilterOption
		{
			get;
			set;
		}

		public StatisticsFilterOption()
		{
			TimeFilterOption = new TimeFilterOption();
		}
	}
}
