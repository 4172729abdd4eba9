/*
 * Window bound to an ExpressionEditViewModel through DataContext. OK passes the edited expression
 * to the view model's callback and then closes with a true result.
 */
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews
{
    /// <summary>
    /// Edits one expression; OK hands it back through the view model.
    /// </summary>
    public partial class ExpressionEditWindow : BimWindowBase
    {
        public ExpressionEditWindow()
        {
            InitializeComponent();
        }

        public ExpressionEditViewModel ViewModel
        {
            // The as-cast gives null when DataContext holds anything else.
            get { return DataContext as ExpressionEditViewModel; }
            set { DataContext = value; }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // ViewModel must be set before OK is pressed, because Apply is called on it directly.
            ViewModel.Apply();
            DialogResult = true;
        }
    }
}
