/*
 * Detects changes in the active document's selection by polling it on every Revit Idling callback,
 * which the constructor subscribes to. Each poll compares the current ids with the stored ones as
 * sets. Only when they differ does it shift the stored list into LastSelectedIds, store the new
 * list and raise SelectionChanged with the UIApplication as sender. Handlers added to this class's
 * Idling event go straight onto the application's own event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    public partial class SelectionChangedWatcher
    {
        /// <summary>
        /// Set while SelectionChanged handlers run, so a nested call does not raise the event
        /// again.
        /// </summary>
        private bool _idle;
        private readonly UIControlledApplication _application;
        private IList<ElementId> _selectedIds;
        private IList<ElementId> _lastIds;
        private EventHandler _selectionChanged;

        public UIControlledApplication UIControlledApplication { get { return _application; } }
        public IList<ElementId> SelectedElementIds
        {
            get { return _selectedIds; }
            private set { _selectedIds = value; }
        }
        public IList<ElementId> LastSelectedIds
        {
            get { return _lastIds; }
            private set { _lastIds = value; }
        }
        public event EventHandler SelectionChanged
        {
            add { _selectionChanged += value; }
            remove { _selectionChanged -= value; }
        }

        public event EventHandler<IdlingEventArgs> Idling
        {
            add { _application.Idling += value; }
            remove { _application.Idling -= value; }
        }

        public SelectionChangedWatcher(UIControlledApplication application)
        {
            _application = application;
            _application.Idling += SelectionChangedWatcher_Idling;
        }

        void SelectionChangedWatcher_Idling(object sender, IdlingEventArgs e)
        {
            var application = sender as UIApplication;
            // Callbacks whose sender is not a UIApplication, or that come with no active document,
            // are ignored and leave the stored state unchanged.
            if (application == null) return;
            var document = application.ActiveUIDocument;
            if (document == null) return;
            var changed = AreDifferent(document.Selection.GetElementIds());
            if (!changed) return;
            UpdateSelectedElements(application, document.Selection.GetElementIds());
            EnsureFireEvents(application);
        }

        bool AreDifferent(IEnumerable<ElementId> ids)
        {
            var current = ids == null ? new List<ElementId>() : ids.ToList();
            // Before the first change is seen, only a non-empty selection counts as a change.
            if (_selectedIds == null) return current.Count > 0;
            if (current.Count != _selectedIds.Count) return true;
            // Order is ignored: stored {1,2} and current {2,1} have equal counts and full
            // containment, so there is no change, while current {1,3} differs because 3 is missing
            // from the stored ids.
            return !current.All(it => _selectedIds.Contains(it));
        }

        void UpdateSelectedElements(UIApplication application, ICollection<ElementId> ids)
        {
            _lastIds = _selectedIds;
            _selectedIds = ids.ToList();
        }

        void EnsureFireEvents(UIApplication application)
        {
            if (_idle)
            {
                return;
            }

            _idle = true;
            try
            {
                var handler = _selectionChanged;
                if (handler != null)
                {
                    handler(application, EventArgs.Empty);
                }
            }
            finally
            {
                _idle = false;
            }
        }
    }
}
