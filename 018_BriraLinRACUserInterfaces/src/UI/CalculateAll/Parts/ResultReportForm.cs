using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ZaoJiaDlg.Views.GclZaojiaDialogManager
{
    /// <summary>
    /// The report of an export: its message, shown in the add-in's message window.
    /// </summary>
    public class ResultReportForm
    {
        private string _message;

        public void showMsg(string message)
        {
            _message = message;
        }

        public void Show()
        {
            MessageWindow.ShowMessage(_message);
        }
    }
}
