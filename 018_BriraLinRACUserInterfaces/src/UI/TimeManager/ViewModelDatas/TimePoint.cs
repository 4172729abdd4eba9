/*
 * A dated cost whose equality and hash depend only on Time, so two points at the same instant
 * count as equal whatever their Cost.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
	public class TimePoint
	{
		public DateTime Time { get; set; }

		public double Cost { get; set; }

		public override bool Equals(object obj)
		{
			return Time == ((TimePoint)obj).Time;
		}

		public override int GetHashCode()
		{
			return Time.GetHashCode();
		}
	}
}
