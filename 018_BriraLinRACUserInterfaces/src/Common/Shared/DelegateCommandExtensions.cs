/*
 * Makes every command registered on a view model raise CanExecuteChanged on each PropertyChanged
 * of that view model. The lists are kept in a ConditionalWeakTable keyed by the owner, so they
 * don't keep the owner alive.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Commands registered with a view model re-query whether they can run each time one of its properties changes.
    /// </summary>
    public static class DelegateCommandExtensions
    {
        private static readonly ConditionalWeakTable<object, List<DelegateCommandBase>> Registered = new ConditionalWeakTable<object, List<DelegateCommandBase>>();

        public static T RegisterCommand<T>(this T command, INotifyPropertyChanged owner) where T : DelegateCommandBase
        {
            List<DelegateCommandBase> commands;
            if (!Registered.TryGetValue(owner, out commands))
            {
                commands = new List<DelegateCommandBase>();
                Registered.Add(owner, commands);
                // Hooked once per owner, on its first registration. Looping over a copy lets a
                // handler unregister a command in the middle of the loop.
                owner.PropertyChanged += (s, e) =>
                {
                    foreach (var registered in commands.ToArray())
                        registered.RaiseCanExecuteChanged();
                };
            }
            commands.Add(command);
            return command;
        }

        public static void UnRegisterCommand(this DelegateCommandBase command, INotifyPropertyChanged owner)
        {
            List<DelegateCommandBase> commands;
            // Unknown owners or commands are ignored, and the PropertyChanged handler stays
            // attached.
            if (Registered.TryGetValue(owner, out commands))
                commands.Remove(command);
        }
    }
}
