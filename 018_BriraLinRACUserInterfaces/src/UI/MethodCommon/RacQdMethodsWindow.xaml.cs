using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    ///工序流程对话框，RAC中使用的界面
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class RacQdMethodsWindow : QdMethodsWindow
    {
        #region Constructor

        /// <summary>
        /// Assigns the view model (which wires the pickers' double-clicks and the PinTop close) and
        /// hands its pickers the shared data manager.
        /// </summary>
        [ImportingConstructor]
        public RacQdMethodsWindow(ViewModels.QdMethodsWindowViewModel viewModel, QdDeViewModelDataManager dataManager)
        {
            ViewModel = viewModel;
            viewModel.SetQdDeDataManager(dataManager);
            this.InitializeComponent();
        }

        #endregion
    }
}
