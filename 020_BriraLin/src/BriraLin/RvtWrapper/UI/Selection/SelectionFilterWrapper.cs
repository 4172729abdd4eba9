/*
 * Adapts a wrapper-level selection filter to Revit's own filter interface so Revit pick calls can
 * consult it; each callback wraps Revit's element or reference before delegating and returns that
 * filter's answer unchanged.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI.Selection;
using BriraLin.RvtWrapper.DB;

namespace BriraLin.RvtWrapper.UI.Selection
{
    public class SelectionFilterWrapper : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        private readonly ISelectionFilter _selectionFilter;

        public SelectionFilterWrapper(ISelectionFilter selectionFilter)
        {
            _selectionFilter = selectionFilter;
        }

        public bool AllowElement(Autodesk.Revit.DB.Element elem)
        {
            return _selectionFilter.AllowElement(Utils.Wrap<Core.DB.IElement>(elem));
        }

        public bool AllowReference(Autodesk.Revit.DB.Reference reference, Autodesk.Revit.DB.XYZ position)
        {
            // The pick position is converted too, so the wrapped filter sees only wrapper types.
            return _selectionFilter.AllowReference(new Reference(reference), position.ToXYZ());
        }
    }
}
