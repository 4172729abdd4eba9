namespace BriraLin.RAC.UserInterfaces.Common.Dialogs
{
    /// <summary>
    /// A note to the user: its title and text, shown with an OK button.
    /// </summary>
    public class NoteBox
    {
        public string Title { get; set; }

        public object Content { get; set; }

        /// <summary>
        /// Shows the note and waits for OK.
        /// </summary>
        public void OK()
        {
            MessageWindow.Show(Content == null ? string.Empty : Content.ToString(), Title, MessageWindowButtonType.OK, MessageWindowIconType.Info);
        }
    }
}
