using System.IO;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Where the type-name rules of a document are kept.
    /// </summary>
    public static class ChangeTypeNameHelper
    {
        /// <summary>
        /// The rule files' folder of the document (under the user folder, by the document's title),
        /// made when missing.
        /// </summary>
        public static string GetCsvFilesFolder(Document document)
        {
            var folder = Path.Combine(CoreSetting.UserFolder, "RuleSetting", Path.GetFileNameWithoutExtension(document.Title));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
