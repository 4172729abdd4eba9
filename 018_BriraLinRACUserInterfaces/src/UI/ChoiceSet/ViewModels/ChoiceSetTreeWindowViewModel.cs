/*
 * Keeps the name and category list of a filter set being made. Confirm looks up the choice-set
 * pane in the MEF container and adds the set there. Both commands set DialogResult, and the window
 * closes on that change notification.
 */
using System.Collections.Generic;
using BriraLin.Framework;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    /// <summary>
    /// A filter set being made: its name, the categories it keeps, the components selected when it is
    /// made. Confirmed, it joins the choice-set pane's selected folder.
    /// </summary>
    public class ChoiceSetTreeWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Null while the dialog is open; false after cancel, true after confirm.
        /// </summary>
        private bool? _dialogResult;

        public ChoiceSetTreeWindowViewModel(IList<string> filterNames)
        {
            FilterNames = filterNames;
            ConfirmCommand = new DelegateCommand(Confirm);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        public IList<string> FilterNames { get; private set; }

        public IList<string> SelectedComponentIds { get; set; }

        public string Name { get; set; }

        public DelegateCommand ConfirmCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        private void Confirm()
        {
            var container = MefContainer.Container;
            // A missing container or an unexported pane leaves pane null.
            var pane = container == null ? null : container.GetExportedValueOrDefault<ChoiceSetPaneViewModel>();
            // With no pane, no selected node or an empty name, nothing is added, yet the dialog
            // still closes as confirmed.
            if (pane != null && pane.SelectedNode != null && !string.IsNullOrEmpty(Name))
            {
                pane.AddFilterChoiceSet(Name, FilterNames);
            }
            DialogResult = true;
        }
    }
}
