using System.Windows;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Checks the commands share.
    /// </summary>
    public static class ShareExternalCommands
    {
        /// <summary>
        /// Whether to go on with the active document: when it was changed since it was last saved, the
        /// components' calculated results the methods are judged by may be out of date, and the user is
        /// asked.
        /// </summary>
        public static bool CheckDocumentChanged(ExternalCommandData commandData)
        {
            var uiDocument = commandData.Application.ActiveUIDocument;
            if (uiDocument == null || !uiDocument.Document.IsModified)
            {
                return true;
            }
            return MessageBox.Show("模型已修改，构件的计算结果可能不是最新的。是否继续？", "BriraLin", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
        }
    }
}
