/*
 * Revit runs this ribbon command through BaseCommand. It takes a TableCalculateWindow from the MEF
 * container and shows it modally, so the command returns only after the window closes.
 */
#region Using Directices

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core;
using BriraLin.RAC.Common;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate;
using System.Windows.Controls;
using System.Xml.Serialization;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData;
using BriraLin.RAC.UserInterfaces.Addins.Ribbon;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    /// <summary>
    /// With manual transaction mode Revit opens no transaction, so any model change made from the
    /// window must start its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class TableCalculateCommand : BaseCommand
    {
        /// <summary>
        /// 内部执行
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The table calculation window: components entered as tables and their quantities.
            var tableCalculateWindow = MefContainer.Container.GetExportedValue<TableCalculateWindow>();
            // Blocks until the window closes; Succeeded is returned whatever the dialog result.
            tableCalculateWindow.ShowDialog();
            return Result.Succeeded;
        }
    }
}
