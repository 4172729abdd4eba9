using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Only passes the native filter to the slow-filter base; all filtering is done by the native
    /// object.
    /// </summary>
    public class AreaFilter : BriraLin.RvtWrapper.DB.ElementSlowFilter, BriraLin.RvtWrapper.Core.DB.IAreaFilter
    {
        #region Public Functions

        /// <summary>Constructs a filter to show Element.Area and Element.AreaOpening elements.</summary>
        /// <remarks>
        /// This filter is faster than the more general namesake
        ///      filter but is only applicable for these elements.
        /// </remarks>
        public AreaFilter(Autodesk.Revit.DB.AreaFilter areaFilter)
            : base(areaFilter)
        {
        }
        #endregion
    }
}
