namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The method manager's entry to the services behind its screens.
    /// </summary>
    public class UIFacade
    {
        public static UIFacade Instance { get; } = new UIFacade();

        public MethodSettingServices AbstractServices { get; } = new MethodSettingServices();
    }
}
