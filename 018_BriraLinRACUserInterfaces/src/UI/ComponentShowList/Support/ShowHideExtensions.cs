using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Models.ExtensionsEvent
{
    /// <summary>
    /// What views show and hide, for the component show event.
    /// </summary>
    public static class ShowHideExtensions
    {
        /// <summary>
        /// The views open on the document.
        /// </summary>
        public static IEnumerable<View> GetCurrentOpenedViews(this Document document)
        {
            return new UIDocument(document).GetOpenUIViews().Select(v => document.GetElement(v.ViewId) as View).Where(v => v != null);
        }

        /// <summary>
        /// The category most of the view's elements belong to; null for a view without elements.
        /// </summary>
        public static Category GetElementsCategory(this View view)
        {
            return new FilteredElementCollector(view.Document, view.Id).WhereElementIsNotElementType().ToElements()
                .Where(e => e.Category != null).GroupBy(e => e.Category.Id.IntegerValue)
                .OrderByDescending(g => g.Count()).Select(g => g.First().Category).FirstOrDefault();
        }

        /// <summary>
        /// Whether the view hides the category.
        /// </summary>
        public static bool IsInTheViewHidden(this View view, Category category)
        {
            return category != null && view.GetCategoryHidden(category.Id);
        }

        /// <summary>
        /// A known hidden state, as the show and hide sets take it (null: not known).
        /// </summary>
        public static bool? ToHidden(this bool isHidden)
        {
            return isHidden;
        }

        /// <summary>
        /// The elements of the category the view holds.
        /// </summary>
        public static IEnumerable<Element> GetElementsByCategory(this View view, Category category)
        {
            if (category == null)
            {
                return Enumerable.Empty<Element>();
            }
            return new FilteredElementCollector(view.Document, view.Id).WherePasses(new ElementCategoryFilter(category.Id)).ToElements();
        }

        /// <summary>
        /// The categories the view hides, by id.
        /// </summary>
        public static IDictionary<int, Category> GetHiddenCategories(this View view)
        {
            return view.Document.Settings.Categories.Cast<Category>().Where(c => view.GetCategoryHidden(c.Id))
                .GroupBy(c => c.Id.IntegerValue).ToDictionary(g => g.Key, g => g.First());
        }

        public static IEnumerable<Element> GetElements(this Document document, IEnumerable<ElementId> ids)
        {
            return ids.Select(document.GetElement).Where(e => e != null).ToList();
        }

        public static ElementStatus GetElementStatus(this View view, Element element)
        {
            return element.IsHidden(view) ? ElementStatus.Hidden : ElementStatus.VisibilityBySettings;
        }

        public static Category GetCategory(this Document document, BuiltInCategory category)
        {
            return Category.GetCategory(document, category);
        }

        /// <summary>
        /// Failures of the transaction go to the host's failure dialogs (true) or not.
        /// </summary>
        public static void SetUIManagerFailureHandlingOption(this Transaction transaction, bool forcedModal)
        {
            transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions().SetForcedModalHandling(forcedModal));
        }

        /// <summary>
        /// Whether the failures the transaction meets are cleared when it rolls back.
        /// </summary>
        public static void SetUIFailureProcessingOption(this Transaction transaction, TransactionFailureOption option)
        {
            transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions().SetClearAfterRollback(option == TransactionFailureOption.RollBackTransaction));
        }
    }
}
