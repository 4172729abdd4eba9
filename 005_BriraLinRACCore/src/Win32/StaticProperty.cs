namespace BriraLin.Win32.ApplicationGlobals
{
    /// <summary>
    /// Values that hold for the whole running application.
    /// </summary>
    public static class StaticProperty
    {
        private static UserInfo _currentUser = new UserInfo();

        /// <summary>
        /// The signed-in user; an empty user until someone signs in.
        /// </summary>
        public static UserInfo CurrentUser
        {
            get { return _currentUser; }
            set { _currentUser = value ?? new UserInfo(); }
        }
    }

    public class UserInfo
    {
        public string Phone { get; set; } = string.Empty;
    }
}
