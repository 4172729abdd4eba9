namespace BriraLin.RvtWrapper.Core.UI
{
	/// <summary>
	/// Host commands that can be posted; only the ones the add-in posts are listed.
	/// </summary>
	public enum PostableCommand
	{
		FloorByFaceModeling = 33095,
	}
}
