/*
 * A dialog view model holding a title, a nullable result and a UserControl to show.
 * ExitCommandExecute sets the result to false and then calls Close.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class InstructionViewModel
        : NotificationObject
    {
        private string _title;
        private bool? _dialogResult;
        private UserControl _content;
        /// <summary>
        /// Title, DialogResult and Content set their fields without calling RaisePropertyChanged,
        /// so a binding reads only the value present when it first reads.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }
        public UserControl Content
        {
            get { return _content; }
            set { _content = value; }
        }
        public InstructionViewModel()
        {

        }
        public DelegateCommand ExitCommand { get; set; }
        public void ExitCommandExecute()
        {
            // The result is set before Close runs, so it is already false by the time Close
            // executes.
            DialogResult = false;
            Close();
        }
        private void Close()
        {

        }

    }
}
