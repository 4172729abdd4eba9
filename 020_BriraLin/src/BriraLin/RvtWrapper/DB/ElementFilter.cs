/*
 * Holds a Revit element filter on the wrapper side; derived filters build their Revit filter and
 * pass it in, and Dispose releases it.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// A base Revit element filter.
    /// </summary>
    public class ElementFilter : IElementFilter
    {
        private Autodesk.Revit.DB.ElementFilter _revitElementFilter;
        public Autodesk.Revit.DB.ElementFilter RevitElementFilter { get => _revitElementFilter; protected set => _revitElementFilter = value; }

        /// <inheritdoc cref="IElementFilter.Dispose()"/>
        public ElementFilter(Autodesk.Revit.DB.ElementFilter elementFilter)
        {
            RevitElementFilter = elementFilter;
        }

        /// <summary>
        /// Leaves the filter unset for derived classes, which assign it later through the protected
        /// setter.
        /// </summary>
        protected ElementFilter()
        {
        }

        /// <summary>
        /// Disposes the held Revit filter, so the wrapper should not be used after this call.
        /// </summary>
        public void Dispose() => RevitElementFilter.Dispose();
    }
}
