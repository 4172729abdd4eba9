using System;
using System.Windows;
using BriraLin.RAC.Core.CoSysEventWithArgs;

namespace BriraLin.RAC.Core.Core.ViewCommand
{
    /// <summary>
    /// The screens' command messages: a message sent under a command name reaches those who follow it; a warning
    /// (PubCmdArgs.DISPLAY_WARNING_INFO) is shown to the user.
    /// </summary>
    public static class CommandController
    {
        private static readonly CommandMessagePost commandMessagePost = new CommandMessagePost();

        public static CommandMessagePost CommandMessagePost
        {
            get { return commandMessagePost; }
        }
    }

    public class CommandMessagePost
    {
        /// <summary>
        /// Raised for every message: the sender, the command name, the message and its parameter.
        /// </summary>
        public event Action<object, string, object, object> MessageSent;

        public void MessageSend(object sender, string command, object message, object parameter)
        {
            var handler = MessageSent;
            if (handler != null)
            {
                handler(sender, command, message, parameter);
            }
            if (command == PubCmdArgs.DISPLAY_WARNING_INFO)
            {
                MessageBox.Show(Convert.ToString(message), "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
