/*
 * Holds the switches a calculation run reads: history clearing, follow-up statistics or GclZaoJia
 * steps, export, ZuofaMode and an optional time filter.
 */
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.RAC.Core.DB.Filter.Option
{
	public class CalculateFilterOption
	{
		public bool ClearHistoryData
		{
			get;
			set;
		}

		public bool StatisticsAfterAnalysis
		{
			get;
			set;
		}

		public bool ExportPhysicalVolumeAndZuoFa
		{
			get;
			set;
		}

		public bool GclZaoJiaAfterAnalysis
		{
			get;
			set;
		}

		public ZuofaMode ZuofaMode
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

		/// <summary>
		/// TimeFilterOption stays null here, unlike in StatisticsFilterOption, until a caller
		/// assigns one.
		/// </summary>
		public CalculateFilterOption()
		{
		}
	}
}
