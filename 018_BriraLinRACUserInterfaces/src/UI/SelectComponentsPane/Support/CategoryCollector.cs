/*
 * Gathers, keyed by name, the Revit categories of the elements the project's mapping manager maps,
 * looking each one up by unique id in the pane's document; it returns an empty dictionary when the
 * container, mapping manager or document is missing.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using Pane = BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane;

namespace BriraLin.RAC.Core.DB.Revit.Categories
{
    public static class CategoryCollector
    {
        /// <summary>
        /// The categories of the elements the project maps to components, by name.
        /// </summary>
        public static IDictionary<string, Category> GetDWGCategoryDictionary(UIControlledApplication application)
        {
            var container = MefContainer.Container;
            var mapping = container == null ? null : container.GetExportedValueOrDefault<IRevitMappingManager>();
            var document = Pane.App.Document;
            var categories = new Dictionary<string, Category>();
            if (mapping == null || document == null)
            {
                return categories;
            }
            // Mapped elements that this document lacks, or that have no category, are skipped.
            foreach (var element in mapping.GetRvtElements().Select(e => document.GetElement(e.UniqueId)).Where(e => e != null && e.Category != null))
            {
                // The indexer overwrites existing keys, so many elements sharing one category
                // (say, ten walls) leave one entry.
                categories[element.Category.Name] = element.Category;
            }
            return categories;
        }
    }
}
