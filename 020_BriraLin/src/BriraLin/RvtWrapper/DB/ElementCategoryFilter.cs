/*
 * Builds a Revit category filter from the wrapper's own BuiltInCategory and hands it to the
 * quick-filter base class, which holds it.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Filter the element set by category.
    /// </summary>
    public class ElementCategoryFilter : ElementQuickFilter, IElementCategoryFilter
    {
        /// <summary>
        /// The cast maps by numeric value, so both category enums must agree.
        /// </summary>
        public ElementCategoryFilter(Core.DB.BuiltInCategory builtInCategory)
            : base(new Autodesk.Revit.DB.ElementCategoryFilter((BuiltInCategory) builtInCategory))
        {
        }
    }
}
