namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views.Constants
{
    /// <summary>
    /// Names the structure info screens keep in the project's settings.
    /// </summary>
    public static class StructInfoConstants
    {
        /// <summary>
        /// The project's mapping setting: whether materials come from the material mapping rules.
        /// </summary>
        public const string userMaterialMapping = "UseMaterialMapping";
    }
}
