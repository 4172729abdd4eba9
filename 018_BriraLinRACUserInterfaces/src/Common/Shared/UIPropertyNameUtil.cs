namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// The names of view-model properties that change notices are compared with.
    /// </summary>
    public static class UIPropertyNameUtil
    {
        public static class PropertyName
        {
            public const string IsChecked = "IsChecked";
        }
    }
}
