/*
 * Produces the check report from AutoCheckWindow's statistics. When ResultFlg is GoOn, the text is
 * written to a new file and opened with its associated program; otherwise an information message
 * is shown, or for Nothing, nothing happens. The 审查报告_*.txt files that WriteReport creates in the
 * application root folder are the ones UpholdMethodCommand searches for.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.GclZaojiaAPI;
using System;
using System.IO;
using System.Windows;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 审图报告
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class AutoMethodReportCommand : BaseCommand, IExternalCommandAvailability
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            AutoCheckWindow.Instance.ShowInTaskbar = false;
            // ResultFlg is tested only after StatisticsInfomation returns, so the branch follows
            // whatever state that call leaves on the singleton.
            string textData = AutoCheckWindow.Instance.StatisticsInfomation();
         
            if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.GoOn)
            {
                string path = WriteReport(textData);
                if (path != null)
                {
                    //弹出txt文件
                    string s = Path.GetFullPath(path);
                    // Doubled backslashes are collapsed to single ones before Process.Start opens
                    // the file with the program associated with .txt.
                    string a = s.Replace(@"\\", @"\");
                    System.Diagnostics.Process.Start(a);
                }
            }
            else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.Nothing)
            {
                //当前构件未出问题
            }
            else if (AutoCheckWindow.Instance.ResultFlg == UITypeResult.Nomodeldata)
            {
                AutoCheckWindow.Instance.ShowInformation(this, false);

            }
            else
            {
                C1FlexGrid grdCheckResult = new C1FlexGrid();
                // 设置数据表格列头
                EngineerAutoCheck.Instance.InitFlexGridHeader(grdCheckResult);
                // Every remaining flag, including the server-error ones, ends here and passes true
                // to ShowInformation, unlike the Nomodeldata branch.
                AutoCheckWindow.Instance.ShowInformation(this, true);
            }
            return Result.Succeeded;
            
        }

        /// <summary>
        /// Writes the report text (UTF-8) to a new 审查报告_&lt;time&gt;.txt in the application root folder
        /// and gives its path; null when that file already exists.
        /// </summary>
        protected static string WriteReport(string textData)
        {
            var assemblyDir = StartService.Instance.ConfigService.ApplicationRootFolder;
            // The folder and file name are joined without a separator, so ApplicationRootFolder
            // must already end with one for the file to land inside it.
            string path = assemblyDir + "审查报告_" + DateTime.Now.ToFileTimeString() + ".txt";
            if (File.Exists(path))
            {
                return null;
            }
            // The file is created and closed first, then reopened with FileMode.Open, which
            // requires the file to exist.
            using (FileStream fs = File.Create(path))
            {
                fs.Close();
            }
            using (FileStream fs1 = new FileStream(path, FileMode.Open))
            {
                StreamWriter w = new StreamWriter(fs1);
                w.WriteLine("**********************************审查报告**********************************");
                w.WriteLine();
                w.Write(textData);
                w.Close();
                fs1.Close();
            }
            return path;
        }

        #region IExternalCommandAvailability 成员

        /// <summary>
        /// Revit asks this before enabling the command; returning true keeps it enabled whatever
        /// the selection or view.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return true;
        }
        #endregion
    }
}
