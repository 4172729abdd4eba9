using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators
{
    /// <summary>
    /// Interaction logic for JiaoShouJiaCreatorView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class JiaoShouJiaCreatorView : BimWindowBase
    {
        /// <summary>
        /// Filled by MEF after construction, so it is still null while the constructor runs.
        /// </summary>
        [Import]
        public JiaoShouJiaCreatorViewModel ViewModel
        {
            // The imported view model is the binding source of the window.
            get { return DataContext as JiaoShouJiaCreatorViewModel; }
            set { DataContext = value; }
        }

        public JiaoShouJiaCreatorView()
        {
            this.InitializeComponent();
            // The view model closes the window it was handed when loaded.
            Loaded += (s, e) => { if (ViewModel != null) ViewModel.CommandLoaded.Execute(this); };
        }
    }
}
