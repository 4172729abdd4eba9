using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RacDeMethodsWindow : DeMethodsWindow
    {
        /// <summary>
        /// MEF creates this window through this constructor, supplying both arguments from the
        /// container: the view model, whose pickers get the shared data manager.
        /// </summary>
        [ImportingConstructor]
        public RacDeMethodsWindow(DeMethodsWindowViewModel viewModel, QdDeViewModelDataManager qdDeViewModelDataManager)
        {
            InitializeComponent();
            ViewModel = viewModel;
            viewModel.SetQdDeDataManager(qdDeViewModelDataManager);
        }

    }


}
