using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.Common.Helpers
{
    public static class RevitModelManagerDialogs
    {
        /// <summary>
        /// Closes the read-write dialogs a model server keeps open on the model; this product keeps
        /// none (its model is the project file), so there is nothing to close.
        /// </summary>
        public static void CloseAllRwDlg(this IRevitModelManager manager)
        {
        }
    }
}
