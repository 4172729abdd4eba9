/*
 * Code-behind for the text-input dialog; MEF fills the ViewModel import, and its setter installs
 * the view model as the DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.TextInputView.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class TextInputView : BimWindowBase
    {

        [Import]
        public ViewModels.TextInputViewModel ViewModel
        {
            // Returns null if DataContext holds anything other than a TextInputViewModel.
            get { return DataContext as ViewModels.TextInputViewModel; }
            set { DataContext = value; }
        }

        public TextInputView()
        {
            InitializeComponent();
        }
    }
}
