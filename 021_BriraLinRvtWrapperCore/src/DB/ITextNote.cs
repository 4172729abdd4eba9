/*
 * Declares a text note that adds a position, a width, a note type and leaders. AddLeader takes a
 * TextNoteLeaderTypes kind, and RemoveLeaders removes the leaders.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ITextNote : ITextElement, IDisposable
	{
		XYZ Coord { get; set; }
		IList<ILeader> Leaders { get;} 
		ITextNoteType TextNoteType { get; set; } 
		double Width { get; set; }
		ILeader AddLeader(TextNoteLeaderTypes leaderType);
		void RemoveLeaders();
	}
}
