/*
 * Builds the level list for the level information dialog from the current document's levels,
 * sorted by rising elevation and all ticked at the start. Confirm and Cancel only set
 * DialogResult, which raises a change notice for the view, and the caller then reads
 * SelectedLevels for the ticked levels.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ViewModels
{
    /// <summary>
    /// The level information window: the current document's levels by elevation, to tick; the
    /// ticked levels are its result.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LevelInforWindowViewModel : NotificationObject
    {
        private bool? _dialogResult;

        [ImportingConstructor]
        public LevelInforWindowViewModel(IRevitModelManager revitModelManager)
        {
            // OfType drops any level that isn't an ILevel. The list is built once here, so levels
            // added to the document later don't appear.
            Levels = revitModelManager.GetCurrentDocLevels().OfType<ILevel>().OrderBy(l => l.Elevation)
                .Select(l => new LevelInforViewModel { Name = l.Name, Level = l, Elevation = l.Elevation, IsChecked = true })
                .ToList();
            ConfirmCommand = new DelegateCommand(() => DialogResult = true);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        public IList<LevelInforViewModel> Levels { get; private set; }

        /// <summary>
        /// The levels the user ticked.
        /// </summary>
        public IList<ILevel> SelectedLevels
        {
            // Recomputed from the ticks on each read; the == true test leaves out both null and
            // false.
            get { return Levels.Where(l => l.IsChecked == true).Select(l => l.Level).ToList(); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }
    }
}
