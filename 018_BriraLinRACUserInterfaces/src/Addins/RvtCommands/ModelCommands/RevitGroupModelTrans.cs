/*
 * Runs a transfer routine over the groups of the active document and reports the outcome in a
 * message box. Groups are collected from the document and filtered by
 * FamilyTransfer.ISFamilyTransfer. Each qualifying group is passed to
 * Revit_2014_TransForm_H.transform_group, one at a time, until one call returns true.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    [Transaction(TransactionMode.Manual)]
    public class RevitGroupModelTrans : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            
            var ret = Result.Succeeded;
            Document Doc = Commanddata.Application.ActiveUIDocument.Document;

            try
            {
                var groupList = Doc.FilteredElementCollector<Group>();

                // Stays false unless a transform_group call returns true, and its final value
                // picks the warning message or the information message.
                var bReturnMsg = false;

                //调用Revit中模型转移算法
                foreach (Group group in groupList)
                {
                    if (FamilyTransfer.ISFamilyTransfer(group))
                    {
                        bReturnMsg = Revit_2014_TransForm_H.transform_group(Doc, group);

                        if (bReturnMsg)
                        {
                            // Stopping at the first true result means later qualifying groups are
                            // not passed to transform_group in this run.
                            break;
                        }
                    }
                
                }

                // With no qualifying groups the loop never sets the flag, so the information
                // message is shown.
                if (bReturnMsg)
                {
                    MessageBox.Show("族转移失败!", "系统提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show("族转移完成!", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                

            }
            catch (Exception e)
            {
               
                CommandUtils.ShowExceptionMessageBox(e);
            }
            finally
            {
                Logger.PopAction();
            }


            return ret;
        }
    }
}
