/*
 * List item with a check flag and a name; its setters raise no change notification, so bound views
 * miss later updates.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel
{
    public class StatisticsListBoxViewModel : NotificationObject
    {
        private bool _IsCheck;

        public bool IsCheck
        {
            get { return _IsCheck; }
            set { _IsCheck = value; }
        }

        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
