namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
	/// <summary>
	/// The managers the statistics dialog reaches: the user's.
	/// </summary>
	public static class ManagerFacade
	{
		private static readonly UserManager userManager = new UserManager();

		public static UserManager UserManager
		{
			get { return userManager; }
		}
	}
}
