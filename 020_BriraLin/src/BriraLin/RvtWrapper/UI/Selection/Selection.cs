using System.Collections.Generic;
using System.Linq;
#region Namespaces
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.DB;
using BriraLin.RvtWrapper.Core.UI.Selection;
using DB = Autodesk.Revit.DB;
using UI = Autodesk.Revit.UI;
#endregion

namespace BriraLin.RvtWrapper.UI.Selection
{
    /// <summary>
    /// Adapts the Revit UI selection to ISelection, converting between Revit ids and references and
    /// their wrapper types on every call.
    /// </summary>
    public class Selection : ISelection
    {
        #region Private Members
        private Autodesk.Revit.UI.Selection.Selection m_Selection;
        #endregion

        #region Internal members
        /// <summary>
        /// Access to the managed Revit Selection object.
        /// </summary>
        internal Autodesk.Revit.UI.Selection.Selection GetRevitSelection { get { return m_Selection; } private set { m_Selection = value; } }

        #endregion

        #region Constructor
        /// <summary>
        /// Construct a Selection based on a Revit Selection object.
        /// </summary>
        public Selection(Autodesk.Revit.UI.Selection.Selection m_Selection)
        {
            // Stores the given Revit selection as is; it is not checked for null here, so a null
            // makes every later member throw.
            this.GetRevitSelection = m_Selection;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Disposes Selection object.
        /// </summary>
        public void Dispose()
        {
            // After Dispose the wrapped selection is null, so any further call on this object
            // throws a NullReferenceException.
            if (m_Selection != null)
            {
                m_Selection = null;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.GetRevitSelection.IsReadOnly;
            }
        }
       
        /// <summary>
        /// Gets ElementId values of Element objects that are in PickedObjects collection.
        /// </summary>
        /// <returns>ICollection of type IElementId containing PickedObjects values.</returns>
        public ICollection<IElementId> GetElementIds()
        {
            // Builds a new list on each call, so adding to or removing from the returned
            // collection does not change what is selected.
            return this.GetRevitSelection.GetElementIds().Select(i => (IElementId) new ElementId(i)).ToList();
        }

        /// <summary>
        /// Sets PickedObjects collection with ICollection of ElementId.
        /// </summary>
        /// <param name="elemIds">ICollection of type IElementId values correspond to PickedElements values.</param>
        /// <param name="doc">The document.</param>
        public void SetElementIds(ICollection<IElementId> elemIds, IDocument doc = null)
        {
            // Every id must be the concrete ElementId wrapper; any other IElementId implementation
            // makes the cast throw. The doc argument is never used.
            this.GetRevitSelection.SetElementIds(elemIds.Select(i => ((ElementId) i).Element_Id).ToList());
        }
        
        /// <summary>
        /// Clears the PickedObjects collection.
        /// </summary>
        public void ClearSelectedElements()
        {
            this.GetRevitSelection.ClearSelectedElements();
        }

        /// <summary>
        /// Lets the user select a single object of a specific ObjectType.
        /// </summary>
        /// <param name="objectType">The type of object to pick.</param>
        /// <param name="statusPrompt">The prompt shown in the status bar.</param>
        /// <returns>A reference to the picked object.</returns>
        public IReference PickObject(ObjectType objectType, string statusPrompt)
        {
            // The cast relies on the wrapper ObjectType having the same underlying values as the
            // Revit enum; a value with no Revit counterpart passes through unchecked.
            return new Reference(this.GetRevitSelection.PickObject((Autodesk.Revit.UI.Selection.ObjectType)objectType, statusPrompt));
        }

        /// <summary>
        /// Same as the prompt-only overload, but Revit consults the supplied filter for each
        /// candidate while the user picks.
        /// </summary>
        public IReference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            // Revit only accepts its own ISelectionFilter, so the wrapper filter is adapted before
            // the call.
            var selectionFilterWrapper = new SelectionFilterWrapper(selectionFilter);

            var reference = this.GetRevitSelection.PickObject((Autodesk.Revit.UI.Selection.ObjectType)objectType, selectionFilterWrapper, statusPrompt);
            return new Reference(reference);
        }

        public IList<IReference> PickObjects(ObjectType objectType)
        {
            var references = this.GetRevitSelection.PickObjects((Autodesk.Revit.UI.Selection.ObjectType)objectType);

            // The Revit results are copied into a new list of wrappers, one per picked reference,
            // in the order Revit returned them.
            return references.Select(item => new Reference(item) as IReference).ToList();
        }

        public IList<IReference> PickObjects(ObjectType objectType, string statusPrompt)
        {
            var references = this.GetRevitSelection.PickObjects((Autodesk.Revit.UI.Selection.ObjectType)objectType, statusPrompt);

            return references.Select(item => new Reference(item) as IReference).ToList();
        }

        /// <summary>
        /// Accepts only objects the filter allows; no status prompt is shown.
        /// </summary>
        public IList<IReference> PickObjects(ObjectType objectType,
                                                   ISelectionFilter selectionFilter)
        {
            var selectionFilterWrapper = new SelectionFilterWrapper(selectionFilter);

            var references = this.GetRevitSelection.PickObjects((Autodesk.Revit.UI.Selection.ObjectType)objectType, selectionFilterWrapper);

            return references.Select(item => new Reference(item) as IReference).ToList();
        }

        /// <summary>
        /// Combines the filter and status prompt; otherwise behaves like the other PickObjects
        /// overloads.
        /// </summary>
        public IList<IReference> PickObjects(ObjectType objectType,
                                                  ISelectionFilter selectionFilter, string statusPrompt)
        {
            var selectionFilterWrapper = new SelectionFilterWrapper(selectionFilter);

            var references = this.GetRevitSelection.PickObjects((Autodesk.Revit.UI.Selection.ObjectType)objectType, selectionFilterWrapper, statusPrompt);

            return references.Select(item => new Reference(item) as IReference).ToList();
        }

        #endregion
    }
}
