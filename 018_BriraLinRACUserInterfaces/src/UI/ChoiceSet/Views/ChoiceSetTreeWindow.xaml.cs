using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views
{
    /// <summary>
    /// The filter set being made, confirmed or cancelled; it closes with its view model's answer.
    /// </summary>
    public partial class ChoiceSetTreeWindow : Window
    {
        public ChoiceSetTreeWindow(ChoiceSetTreeWindowViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "DialogResult" && viewModel.DialogResult != null)
                {
                    Close();
                }
            };
        }
    }
}
