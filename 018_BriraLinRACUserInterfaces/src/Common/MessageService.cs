using System;
using System.Collections.Generic;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Shows messages to the user and passes notices between views by name.
    /// </summary>
    public class MessageService
    {
        private static readonly MessageService instance = new MessageService();

        private readonly Dictionary<string, List<Action<object>>> receivers = new Dictionary<string, List<Action<object>>>();

        private MessageService()
        {
        }

        public static MessageService Instance
        {
            get { return instance; }
        }

        public static MessageService MessageServiceInstance
        {
            get { return instance; }
        }

        public void ShowMessageBox(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessageBox(string message, string caption, MessageBoxButton button, MessageBoxImage image, MessageBoxResult defaultResult, out MessageBoxResult result)
        {
            result = MessageBox.Show(message, caption, button, image, defaultResult);
        }

        public MessageBoxResult ShowMessage(string message, string caption)
        {
            return MessageBox.Show(message, caption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(message, caption, button);
        }

        /// <summary>
        /// Adds a receiver of the notices sent under the name.
        /// </summary>
        public void Register(string name, Action<object> receiver)
        {
            List<Action<object>> list;
            if (!receivers.TryGetValue(name, out list))
            {
                list = new List<Action<object>>();
                receivers[name] = list;
            }
            list.Add(receiver);
        }

        /// <summary>
        /// Hands the argument to every receiver registered under the name, in the order they
        /// registered; a name nobody listens to is ignored.
        /// </summary>
        public void Send(string name, object argument)
        {
            List<Action<object>> list;
            if (receivers.TryGetValue(name, out list))
            {
                foreach (var receiver in list.ToArray())
                {
                    receiver(argument);
                }
            }
        }
    }
}
