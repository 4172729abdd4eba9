namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Saving a project: the extension of a project file.
	/// </summary>
	public static class SaveAsOptions
	{
		public const string DefaultExtenstion = ".rvt";
	}

	/// <summary>
	/// Loading a family: the extension of a family file.
	/// </summary>
	public static class LoadAsFamilyOptions
	{
		public const string DefaultExtenstion = ".rfa";
	}
}
