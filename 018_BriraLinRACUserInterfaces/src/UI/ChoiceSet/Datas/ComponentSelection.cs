using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    /// <summary>
    /// The components a selection manager holds, the document they are selected in, and the change event
    /// the choice-set pane follows.
    /// </summary>
    public class ComponentSelection
    {
        private readonly SelectionManager _manager;

        public ComponentSelection(SelectionManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// Raised when the selected components change.
        /// </summary>
        public event EventHandler DSelected;

        public IList<ModelInstance> SelectedComponents
        {
            get { return _manager.SelectedComponents; }
        }

        /// <summary>
        /// The unique ids of the selected components' elements.
        /// </summary>
        public IList<string> SelectedComponentIds
        {
            get { return SelectedComponents.Select(i => i.UniqueId).ToList(); }
        }

        /// <summary>
        /// The document the components are selected in; null when not known.
        /// </summary>
        public Document RevitDocument { get; set; }

        internal void OnSelected(object sender)
        {
            if (DSelected != null)
            {
                DSelected(sender, EventArgs.Empty);
            }
        }
    }
}
