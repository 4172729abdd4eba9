/*
 * Keeps the output view model that each derived command acts on and answers CanExecute with true,
 * so a subclass only supplies Execute.
 */
using System;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// A command of the output screen over its view model; it can always run.
    /// </summary>
    public abstract class OutputCommandBase : ICommand
    {
        protected OutputCommandBase(OutputViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected OutputViewModel ViewModel { get; private set; }

        /// <summary>
        /// Handlers go to WPF's CommandManager.RequerySuggested, so bound controls requery
        /// CanExecute when WPF suggests it; this class raises no event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}
