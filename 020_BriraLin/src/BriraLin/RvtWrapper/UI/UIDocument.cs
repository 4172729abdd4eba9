/*
 * Lets wrapper code act on the host's UI document. Reads wrap the host's document, selection and
 * application, and the ShowElements overloads unwrap elements, ids or sets before asking the host
 * to show them. Dispose only clears the held reference, so any member called afterwards throws
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.UI
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host UIDocument and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.UI.UIDocument), typeof(Core.UI.IUIDocument), typeof(UIDocument))]
    public class UIDocument : Core.UI.IUIDocument
    {
        public Autodesk.Revit.UI.UIDocument RvtUIDocument { get; private set; }

        public UIDocument(Autodesk.Revit.UI.UIDocument uIDocument)
        {
            RvtUIDocument = uIDocument;
        }

        public IDocument Document => Utils.Wrap<IDocument>(RvtUIDocument.Document);

        public Core.UI.Selection.ISelection Selection => Utils.Wrap<Core.UI.Selection.ISelection>(RvtUIDocument.Selection);

        public Core.UI.IUIApplication Application => Utils.Wrap<Core.UI.IUIApplication>(RvtUIDocument.Application);

        public void ShowElements(IElement element) => RvtUIDocument.ShowElements(Convert.getRevitObject(element) as DB.Element);

        public void ShowElements(IElementId id) => RvtUIDocument.ShowElements(Convert.getRevitObject(id) as DB.ElementId);

        /// <summary>
        /// The element set becomes a list of its elements' ids. An argument that does not map to a
        /// host ElementSet makes the as cast null and Cast throw.
        /// </summary>
        public void ShowElements(IElementSet elements) => RvtUIDocument.ShowElements((Convert.getRevitObject(elements) as DB.ElementSet).Cast<DB.Element>().Select(e => e.Id).ToList());

        /// <summary>
        /// Each id is unwrapped with an as cast, so an id that does not map to a host ElementId
        /// enters the list as null.
        /// </summary>
        public void ShowElements(ICollection<IElementId> ids) => RvtUIDocument.ShowElements(ids.Select(x => Convert.getRevitObject(x) as DB.ElementId).ToList());

        public void PromptForFamilyInstancePlacement(IFamilySymbol symbol) => RvtUIDocument.PromptForFamilyInstancePlacement(Convert.getRevitObject(symbol) as DB.FamilySymbol);

        public void RefreshActiveView() => RvtUIDocument.RefreshActiveView();

        public void Dispose() => RvtUIDocument = null;
    }
}
