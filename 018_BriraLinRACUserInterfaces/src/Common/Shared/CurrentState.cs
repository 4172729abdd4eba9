using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// What the user is working in now.
    /// </summary>
    public static class CurrentState
    {
        /// <summary>
        /// The active view of the current document.
        /// </summary>
        public static View ActiveView
        {
            get { return DocumentService.Instance.CurrentDocument.ActiveView; }
        }
    }
}
