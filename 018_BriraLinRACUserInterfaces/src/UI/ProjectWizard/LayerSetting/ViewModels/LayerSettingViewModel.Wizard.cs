namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels
{
    /// <summary>
    /// What the project wizard sets on the storey page when it opens it.
    /// </summary>
    public partial class LayerSettingViewModel
    {
        /// <summary>
        /// The kind of the calculation the wizard sets up.
        /// </summary>
        public BriraLin.RAC.Core.Enums.GlobalSpeType SpeType { get; set; }

        /// <summary>
        /// Whether the page's buttons are enabled.
        /// </summary>
        public bool ButtonIsEnable { get; set; }
    }
}
