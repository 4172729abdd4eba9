namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel
{
    /// <summary>
    /// The view models of the wizard's pages, one a button shows; a page this product has not stays null.
    /// </summary>
    public class ShowActiveView
    {
        public object NoteViewModel { get; set; }
        public object XMModel { get; set; }
        public object ProjectSetting { get; set; }
        public object StructInfoViewModel { get; set; }
        public object InitializationViewModel { get; set; }
        public object WcmwModel { get; set; }
    }
}
