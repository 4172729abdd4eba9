/*
 * One segment of a line pattern, with a settable length and segment type.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILinePatternSegment
	{
		bool IsValidObject { get; }
		double Length { get; set; }
		LinePatternSegmentType Type { get; set; }
	}
}
