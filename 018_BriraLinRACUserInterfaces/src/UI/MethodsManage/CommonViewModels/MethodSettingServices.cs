namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// Keeps components' method settings in the project.
    /// </summary>
    public class MethodSettingServices
    {
        /// <summary>
        /// Keeps the component's method setting in the project's bill templates.
        /// </summary>
        public void SetRootMethodSetting(MethodComponent component)
        {
            CodeBasedEngineFacade.SaveMethodSetting(component);
        }
    }
}
