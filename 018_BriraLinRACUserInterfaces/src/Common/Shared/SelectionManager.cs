using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    /// <summary>
    /// The components selected through the add-in's panes (component selection, choice sets, plans): a
    /// pane fires a change, the others follow it.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class SelectionManager
    {
        private readonly List<ModelInstance> _selected = new List<ModelInstance>();

        /// <summary>
        /// A change of the selection: the components now selected. A list of one null entry clears it.
        /// </summary>
        public class SelectionChangedEventArgs : EventArgs
        {
            public IList<ModelInstance> SelectedList { get; set; }
        }

        /// <summary>
        /// Raised after each change, with the firing pane as sender.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// The change fired last (its list is the current selection).
        /// </summary>
        public SelectionChangedEventArgs SelectionChangedEventArgsOfSelect { get; private set; }

        /// <summary>
        /// A selection kept to go back to; null when none.
        /// </summary>
        public SelectionChangedEventArgs SelectionChangedEventArgsRestore { get; set; }

        /// <summary>
        /// The components selected now.
        /// </summary>
        public IList<ModelInstance> SelectedComponents
        {
            get { return _selected.ToList(); }
        }

        public SelectionManager()
        {
            SelectionChangedEventArgsOfSelect = new SelectionChangedEventArgs { SelectedList = new List<ModelInstance>() };
        }

        /// <summary>
        /// The selection becomes the change's components (none, for a list of one null entry).
        /// </summary>
        public void FireSelectionChangedEvent(object sender, SelectionChangedEventArgs e)
        {
            _selected.Clear();
            _selected.AddRange((e.SelectedList ?? new List<ModelInstance>()).Where(i => i != null).Distinct());
            SelectionChangedEventArgsOfSelect = new SelectionChangedEventArgs { SelectedList = SelectedComponents };
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, SelectionChangedEventArgsOfSelect);
            }
        }
    }
}
