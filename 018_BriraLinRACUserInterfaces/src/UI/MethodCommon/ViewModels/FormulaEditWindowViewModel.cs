using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// The formula editor (公式编辑): the expression view model lists the component's properties and
    /// holds the formula; confirming marks it checked and tells whether the formula is just the
    /// property picked (RevitData true) or typed (false); cancelling leaves RevitData null.
    /// </summary>
    public class FormulaEditWindowViewModel : NotificationObject
    {
        private ExpressionViewModel expressionViewModel;
        private bool? dialogResult;

        public FormulaEditWindowViewModel()
        {
            ConfirmCommand = new DelegateCommand(Confirm);
            CancelCommand = new DelegateCommand(Cancel);
        }

        public ExpressionViewModel ExpressionViewModel
        {
            get { return expressionViewModel; }
            set { expressionViewModel = value; RaisePropertyChanged("ExpressionViewModel"); }
        }

        /// <summary>
        /// Puts a formula of the caller's into the editor (its parameter is the expression view model);
        /// null when the caller has none.
        /// </summary>
        public ICommand ImportExpressionCommand { get; set; }

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }

        private void Confirm()
        {
            var picked = ExpressionViewModel.SelectedPropertyData;
            ExpressionViewModel.IsChecked = true;
            ExpressionViewModel.RevitData = picked != null && ExpressionViewModel.Formual == picked.PropertyCode;
            DialogResult = true;
        }

        private void Cancel()
        {
            ExpressionViewModel.IsChecked = false;
            ExpressionViewModel.RevitData = null;
            DialogResult = false;
        }
    }
}
