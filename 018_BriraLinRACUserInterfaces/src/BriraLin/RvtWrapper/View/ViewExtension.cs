using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.View
{
    public static class ViewExtension
    {
        /// <summary>
        /// The address a document is signed in for: its file path, else (not saved yet) its title.
        /// </summary>
        public static string GetBriraLinUrl(this Document document)
        {
            return string.IsNullOrEmpty(document.PathName) ? document.Title : document.PathName;
        }
    }
}
