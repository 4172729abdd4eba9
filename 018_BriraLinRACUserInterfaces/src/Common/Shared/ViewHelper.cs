using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// What the commands do to the active view.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Hides the categories in the view until its temporary hide/isolate mode ends; categories
        /// the document has not (null) are skipped.
        /// </summary>
        public static void HideCategoriesTemporary(this View view, IEnumerable<Category> categories)
        {
            view.HideCategoriesTemporary(categories.Where(c => c != null).Select(c => c.Id).ToList());
        }

        /// <summary>
        /// Shows again every element hidden in the active view.
        /// </summary>
        public static void ShowAllHiddenElementInActiveView()
        {
            var view = CurrentState.ActiveView;
            var document = view.Document;
            var hidden = new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements()
                .Where(e => e.CanBeHidden(view) && e.IsHidden(view)).Select(e => e.Id).ToList();
            if (hidden.Count == 0)
            {
                return;
            }
            using (var transaction = new Transaction(document, "显示隐藏图元"))
            {
                transaction.Start();
                view.UnhideElements(hidden);
                transaction.Commit();
            }
        }
    }
}
