/*
 * Lists leader kinds, valued 0 to 3, that are passed to ITextNote.AddLeader.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum TextNoteLeaderTypes
	{
		TNLT_STRAIGHT_L,
		TNLT_STRAIGHT_R,
		TNLT_ARC_L,
		TNLT_ARC_R
	}
}
