/*
 * A named line pattern whose segments are read and written as a whole list.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILinePattern
	{
		bool IsValidObject { get; }
		string Name { get; set; }
		IList<ILinePatternSegment> GetSegments();
		void SetSegments(IList<ILinePatternSegment> lineSegs);
	}
}
