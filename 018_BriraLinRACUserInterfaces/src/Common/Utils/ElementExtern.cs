/*
 * Extension checks on Revit elements: a null or deleted element counts as invalid. A list passes
 * only when it is non-null and non-empty and, for elements, every item is still valid.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    public static class ElementExtern {
        public static bool IsValid(this Element selectedElement) {
            return selectedElement == null ? false : selectedElement.IsValidObject;
        }

        public static bool IsValid(this IEnumerable<Element> selectedElements) {
            // An empty sequence counts as valid, because All is true when there are no items.
            return selectedElements == null ? false : selectedElements.All(element => element.IsValid());
        }

        public static bool IsValidNotEmpty(this IList<Element> elements) {
            return elements == null || elements.Count == 0 ? false : elements.IsValid();
        }

        /// <summary>
        /// Only presence is checked here; the ids are not looked up.
        /// </summary>
        public static bool IsValidNotEmpty(this IList<ElementId> elements) {
            return elements == null || elements.Count == 0 ? false : true;
        }
    }
}
