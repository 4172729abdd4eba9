namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>Notices of the error list when a component can't be shown.</summary>
    public static class NotificationStrings
    {
        public static string NoElementElevatedError
        {
            get { return "未能在当前视图中定位到构件。"; }
        }

        public static string NoElementForPassInModelError
        {
            get { return "模型中没有可定位的构件。"; }
        }
    }
}
