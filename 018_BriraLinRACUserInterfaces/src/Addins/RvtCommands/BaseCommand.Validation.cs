using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Helpers;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    public abstract partial class BaseCommand
    {
        /// <summary>
        /// A command works on the active document: with none open the user is told so and the
        /// caller returns Cancelled.
        /// </summary>
        protected bool ValidateEnvironment(UIDocument uiDocument)
        {
            if (uiDocument == null || uiDocument.Document == null)
            {
                MessageBox.Show("请先打开项目文件，再做此操作", LanguageResourceHelper.GetString("I_Information"), MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Quantities come from project documents only: a family document stops the command with
        /// a prompt (Execute shows it and reports success).
        /// </summary>
        protected void ValidateDocument(Document document)
        {
            if (document.IsFamilyDocument)
            {
                throw new ExchangeAbortPromptException("族文件不支持该操作，请新建项目再做此操作");
            }
        }
    }
}
