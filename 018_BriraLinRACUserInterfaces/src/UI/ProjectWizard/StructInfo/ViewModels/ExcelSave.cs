using System.Collections;
using System.Diagnostics;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using Microsoft.Win32;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// The Excel formats the structure info is written in.
    /// </summary>
    public enum MakeExcelCommand
    {
        XLS2003
    }

    /// <summary>
    /// Writes the project info's 砼 and 砌体 tables to an Excel file the user names (and opens it, when
    /// asked).
    /// </summary>
    public class Save
    {
        private readonly string description;
        private readonly string pattern;

        public Save(string description, string pattern, MakeExcelCommand format)
        {
            this.description = description;
            this.pattern = pattern;
        }

        public bool IfOpenFile { get; set; }

        public void ExportExecute()
        {
            var dialog = new SaveFileDialog { Filter = description + "|" + pattern };
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var info = MefContainer.Container.GetExportedValue<IProjInfoManager>().ProjectInfo;
            new NpoiTool().Export(dialog.FileName, Rows<TongMaterialViewModel>(info.TclList), Rows<QiTiMaterialViewModel>(info.QtclList));
            if (IfOpenFile)
            {
                Process.Start(dialog.FileName);
            }
        }

        private static System.Collections.Generic.IEnumerable<T> Rows<T>(IList list)
        {
            return list == null ? Enumerable.Empty<T>() : list.OfType<T>();
        }
    }
}
