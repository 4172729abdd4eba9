/*
 * Asks a Yes/No question before initialising the rule CSV files of the active document and opening
 * the rule setting window. Choosing No returns Cancelled without touching the files. Choosing Yes
 * initialises FamilyType.csv and AssemblyPart.csv in the folder given for the document, then shows
 * the window modally. Any exception is shown to the user and turns the result into Cancelled.
 */
using System;
using System.Collections;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using BriraLin.RAC.UserInterfaces.Addins.Commands;


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    [Transaction(TransactionMode.Manual)]
    public class RuleSetting : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (MessageBoxResult.Yes == MessageBox.Show("请确认是否放弃当前输入(yes放弃, no保留)", "BriraLin", MessageBoxButton.YesNo))
            {
                Document doc = commandData.Application.ActiveUIDocument.Document;

                try
                {
                   
                    // Init csv files.
                    String filesPath = "";
                    // The trailing backslash lets the file names below be appended directly to the
                    // folder path.
                    filesPath = ChangeTypeNameHelper.GetCsvFilesFolder(doc) + @"\";

                    // 族通用
                    String csvFile = filesPath + "FamilyType.csv";
                    FreeCSV.InitFamilyTypeCSV<String[]>(doc, csvFile);

                    // 组装构件（柱钢骨）
                    String assemblyPartCsvFile = filesPath + "AssemblyPart.csv";
                    FreeCSV.InitAssemblyPartCSV<ArrayList>(doc, assemblyPartCsvFile);


                    // Revit通用族检查.
                    Window w = new RAC.UserInterfaces.ModelingUI.View.RuleSettingWindow(doc);
                 
                    if(w != null)
                    {
                        w.Topmost = true;
                        w.Focus();

                        w.ShowDialog();
                    }

                    return Result.Succeeded;
                }
                catch (Exception e)
                {
                    CommandUtils.ShowExceptionMessageBox(e);
                    return Result.Cancelled;
                }
                finally
                {
                    // Runs on both the success and the exception paths, but not when the user
                    // chooses No, since that branch never enters the try.
                    Logger.PopAction();
                }
            }
            else
                return Result.Cancelled;

        }


    }
}
