using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.Core.Message
{
    /// <summary>
    /// A message with a title, shown in the add-in's message window.
    /// </summary>
    public class MessageDialog
    {
        public string Title { get; set; }

        public void ShowMessage(string message)
        {
            MessageWindow.Show(message, Title, MessageWindowButtonType.OK, MessageWindowIconType.Info);
        }
    }
}
