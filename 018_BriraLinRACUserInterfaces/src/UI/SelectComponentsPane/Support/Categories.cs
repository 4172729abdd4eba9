using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane
{
    public static class Categories
    {
        /// <summary>
        /// The category of the pane's document with this name; null when it has none.
        /// </summary>
        public static Category GetCategory(string name)
        {
            var document = App.Document;
            return document == null ? null : document.Settings.Categories.get_Item(name);
        }
    }
}
