using System;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.Resources.ContextMenu
{
    /// <summary>
    /// A command of the rule grids' context menu: what it does, when it may run, and the name of the
    /// state (IsEnabled, IsFocused) it is registered under.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<bool> canExecute;

        public DelegateCommand(Action<T> execute)
            : this(execute, null, null)
        {
        }

        public DelegateCommand(Action<T> execute, Func<bool> canExecute, string key)
        {
            this.execute = execute;
            this.canExecute = canExecute;
            Key = key;
        }

        /// <summary>
        /// What the command is (for the log).
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// The state the command is registered under.
        /// </summary>
        public string Key { get; private set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }
}
