using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument
{
    /// <summary>
    /// The link-document window as the link commands use it: one window (its closing hides it),
    /// prepared for the command that opens it.
    /// </summary>
    public partial class LinkDocManagement
    {
        private static LinkDocManagement instance;

        /// <summary>
        /// The one link-document window, made by the container the first time.
        /// </summary>
        public static LinkDocManagement Instance
        {
            get { return instance ?? (instance = MefContainer.Container.GetExportedValue<LinkDocManagement>()); }
        }

        /// <summary>
        /// How the last preparation went.
        /// </summary>
        public UITypeResult ResultFlg { get; set; }

        /// <summary>
        /// The command that opened the window.
        /// </summary>
        public BaseCommand Command { get; set; }

        /// <summary>
        /// The part of the model the window works on.
        /// </summary>
        public ECheckModelPart Mpart { get; set; }

        /// <summary>
        /// Whether the links are synchronised with the project when the window opens.
        /// </summary>
        public bool SynchroniseFlag { get; set; }

        /// <summary>
        /// Reads the project's links into the window; it shows itself unless mode is 0 (the caller
        /// shows it as a dialog). Fails when no project model is open.
        /// </summary>
        public void WindowsInit(int mode = 1)
        {
            var viewModel = LinkDocManagementViewModel;
            if (viewModel == null || !viewModel.RefreshLinkDocList())
            {
                ResultFlg = UITypeResult.Fail;
                return;
            }
            if (DataContext != viewModel)
            {
                DataContext = viewModel;
                // Confirming hides the window (it is never closed).
                viewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult" && viewModel.DialogResult != null) Hide();
                };
            }
            viewModel.DialogResult = null;
            if (mode != 0)
            {
                Show();
            }
        }
    }
}
