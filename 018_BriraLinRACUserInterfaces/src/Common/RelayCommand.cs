/*
 * Wraps delegates as WPF ICommand objects. Execute calls the stored action, and CanExecute calls
 * the stored predicate or answers true when there is none. Neither class raises CanExecuteChanged
 * itself: subscribers are handed to CommandManager.RequerySuggested, so a bound control asks
 * CanExecute again whenever WPF re-queries its commands. The generic variant casts the command
 * parameter to T before each call.
 */
using System;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// A command that runs a delegate. Without a predicate it can always execute; with one, WPF
    /// asks again whenever it re-queries its commands.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null) throw new ArgumentNullException("execute");
            // The parameterless action is wrapped so that both constructors fill the same
            // Action<object> field, and the parameter is ignored.
            _execute = parameter => execute();
            if (canExecute != null)
            {
                // Stays null when no predicate is given, and CanExecute reads null as always
                // executable.
                _canExecute = parameter => canExecute();
            }
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null) throw new ArgumentNullException("execute");
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    /// <summary>
    /// A command whose parameter is of type T.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            if (execute == null) throw new ArgumentNullException("execute");
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // The cast throws InvalidCastException when the parameter is not a T, and a null
            // parameter throws when T is a value type. With no predicate, the cast is skipped and
            // true is returned.
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
