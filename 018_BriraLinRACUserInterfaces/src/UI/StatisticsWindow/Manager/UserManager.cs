namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
	/// <summary>
	/// The user of this session and the settings the dialogs keep for it (for the session).
	/// </summary>
	public class UserManager
	{
		private readonly UserModel currentUser = new UserModel();

		public UserModel CurrentUser
		{
			get { return currentUser; }
		}
	}
}
