/*
 * Three commands that report the add-in's state: the error texts captured from the host's dialogs,
 * a count by kind of the active model's check results, and the log folder opened in the shell.
 * Each runs through BaseCommand's ExecuteInternal. Only the warning command checks the active
 * document first, and it returns Cancelled when that check fails.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// The errors captured from the host's dialogs (ErrorMessageDeal), in an error box.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ErrorMessageBoxCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var messages = ErrorMessageDeal.Instance.Messages;
            // Messages are separated by a blank line; an empty collection shows a fixed text
            // instead.
            MessageBox.Show(messages.Count == 0 ? "没有捕获到错误信息" : string.Join("\r\n\r\n", messages), "错误信息", MessageBoxButton.OK, MessageBoxImage.Error);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// The problems the model check found in the project, counted by kind, in a warning box.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class WarningMessageBoxCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (ValidateEnvironment(commandData.Application.ActiveUIDocument) == false)
                return Result.Cancelled;

            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            // With no active model the results are empty, so the box reports that the check found
            // no problems.
            var results = model == null ? new CheckResultData[0] : model.CheckResultDataManager.CheckResultDatas.ToArray();
            // Grouping by ErrorBigType gives one line per kind, e.g. three results of kind A and
            // one of kind B give "A：3" and "B：1" under a total of 4.
            var kinds = results.GroupBy(r => r.ErrorBigType).Select(g => g.Key + "：" + g.Count());
            MessageBox.Show(results.Length == 0 ? "模型检查没有发现问题" : "模型检查发现" + results.Length + "个问题\r\n" + string.Join("\r\n", kinds),
                "警告信息", MessageBoxButton.OK, MessageBoxImage.Warning);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Opens the folder the add-in writes its logs to.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class LoggingCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Without the folder there is nothing to open, so the user is told there are no logs
            // yet and the command returns Cancelled.
            if (!Directory.Exists(FrameworkSetting.LogFolder))
            {
                MessageBox.Show("还没有日志", "日志", MessageBoxButton.OK, MessageBoxImage.Information);
                return Result.Cancelled;
            }
            // Starting a process on a folder path opens that folder in the Windows shell's file
            // browser.
            Process.Start(FrameworkSetting.LogFolder);
            return Result.Succeeded;
        }
    }
}
