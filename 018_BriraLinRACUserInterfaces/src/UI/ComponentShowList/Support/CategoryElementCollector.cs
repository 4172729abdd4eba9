using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using IElement = BriraLin.RvtWrapper.Core.DB.IElement;

namespace BriraLin.RAC.Common.Helpers
{
    /// <summary>
    /// Element instances of a document.
    /// </summary>
    public class CategoryElementCollector
    {
        /// <summary>
        /// The element instances of the category in the document.
        /// </summary>
        public List<Element> ByCategory(Document document, BuiltInCategory category)
        {
            return new FilteredElementCollector(document).OfCategory(category).WhereElementIsNotElementType().ToElements().ToList();
        }

        /// <summary>
        /// The host elements in the document of these (mapped) elements.
        /// </summary>
        public List<Element> ByMapping(Document document, IEnumerable<IElement> elements)
        {
            return elements.Select(e => document.GetElement(e.UniqueId)).Where(e => e != null).ToList();
        }
    }
}
