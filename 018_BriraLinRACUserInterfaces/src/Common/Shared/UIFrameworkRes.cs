namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>
    /// Texts of the method screens.
    /// </summary>
    public static class UIFrameworkRes
    {
        public const string _componentNameMaxLength30 = "构件名称不能超过30个字符！";
    }
}
