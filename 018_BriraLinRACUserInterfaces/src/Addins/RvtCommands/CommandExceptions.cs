using System;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Helpers;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// A file the command needs is open elsewhere; BaseCommand shows the message as a warning.
    /// </summary>
    public class FileAlreadyOpenException : Exception
    {
        public FileAlreadyOpenException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// An exchange step failed; BaseCommand shows the message as an error.
    /// </summary>
    public class ExchangeOperateException : Exception
    {
        public ExchangeOperateException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// An exchange step stopped early on purpose; BaseCommand tells the user the work of this run
    /// is done and reports success.
    /// </summary>
    public class ExchangeOperateExceptionPlus : ExchangeOperateException
    {
        public ExchangeOperateExceptionPlus(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The user is told why the command stops; an empty message shows the standard text.
    /// </summary>
    public class ExchangeAbortPromptException : Exception
    {
        public ExchangeAbortPromptException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The placeholder that marks where selected components go was not found.
    /// </summary>
    public class ComponentsSelectPlaceholderNotFoundException : Exception
    {
        public ComponentsSelectPlaceholderNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Tells the user what is missing so that the selection can be made again.
        /// </summary>
        public void Solve()
        {
            MessageBox.Show(Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// Elements changed while an exchange was running.
    /// </summary>
    public class ExchangeElementChangedOperationException : Exception
    {
        public ExchangeElementChangedOperationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Tells the user which change stopped the exchange so that it can be run again.
        /// </summary>
        public void Solve()
        {
            MessageBox.Show(Message, LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
