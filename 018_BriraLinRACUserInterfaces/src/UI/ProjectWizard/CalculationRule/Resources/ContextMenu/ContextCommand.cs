/*
 * Acts as one command over an ordered list of registered delegate commands, each with an optional
 * condition, an optional follow-up action and a key. CanExecute and Execute share one search over
 * that list. Execute runs the matching command and then its follow-up. The enabled state is
 * re-queried through WPF's CommandManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.Resources.ContextMenu
{
    /// <summary>
    /// A context-menu command the rule screens register their handlers on: executing it runs the
    /// first handler whose condition holds (then its follow-up).
    /// </summary>
    public class ContextCommand : ICommand
    {
        private class Registration
        {
            public ICommand Command;
            public Func<bool> Condition;
            public Action Done;
            public string Key;
        }

        private readonly List<Registration> registrations = new List<Registration>();

        public void RegisterCommand(DelegateCommand<object> command)
        {
            RegisterCommand(command, null, null, command.Key);
        }

        public void RegisterCommand(DelegateCommand<object> command, Func<bool> condition, Action done, string key)
        {
            registrations.Add(new Registration { Command = command, Condition = condition, Done = done, Key = key });
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return Find(parameter) != null;
        }

        public void Execute(object parameter)
        {
            var registration = Find(parameter);
            if (registration == null) return;
            registration.Command.Execute(parameter);
            if (registration.Done != null) registration.Done();
        }

        private Registration Find(object parameter)
        {
            // The search takes the first registration whose condition is absent or true and whose
            // command can run, so order sets priority. For example, an earlier entry with no
            // condition and an always-runnable command shadows every later one.
            return registrations.FirstOrDefault(r => (r.Condition == null || r.Condition()) && r.Command.CanExecute(parameter));
        }
    }
}
