namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// Whether a panel's methods are loaded.
    /// </summary>
    public enum EnumMethodStatus
    {
        None,
        LoadedMethod,
    }
}
