using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// Host elements handed to the wrapper layer (021/020), which the component managers read.
    /// </summary>
    public static class RvtWrapperUtils
    {
        /// <summary>
        /// The wrapper of a host element, of the wrapper type that matches the element's own type; null for null.
        /// </summary>
        public static IElement WapperElement(Element element)
        {
            if (element == null) return null;
            return new BriraLin.RvtWrapper.DB.Document(element.Document).GetElement(element.UniqueId);
        }
    }
}
