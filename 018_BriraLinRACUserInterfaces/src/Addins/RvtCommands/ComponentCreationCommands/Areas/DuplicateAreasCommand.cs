/*
 * Revit command that duplicates areas into a new area plan whose name the user enters. It runs in
 * one transaction with a BoundaryLinesPreprocessor attached for failure handling. It takes the
 * selected areas, or the first area in the active view when none is selected, and checks that they
 * are hosted only on area plans. It then shows the naming window, renames the plan and copies the
 * areas through UserDefinedAreaCreator. A failed check, a cancelled window or an
 * ApplicationException rolls the transaction back.
 */
#region Reference

using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.FailuresPreprocessor;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands;



#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Areas
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DuplicateAreasCommand : BaseCommand
    {
        protected override Result ExecuteInternal(
                                    ExternalCommandData cmdData,
                                    ref String msg,
                                    ElementSet elements
                                    )
        {
            UIApplication uiApp = cmdData.Application;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Document brd = uiDoc.Document;

            //删除所有失败的提示信息
            BoundaryLinesPreprocessor lpp = new BoundaryLinesPreprocessor();

            // Every change made by this command, and the failure handling at Regenerate and
            // Commit, runs inside this single transaction.
            using (Autodesk.Revit.DB.Transaction t0 = new Autodesk.Revit.DB.Transaction(brd, "CopyPress"))
            {
                if (t0.Start() == TransactionStatus.Started)
                {
                    // Attached right after Start, so failures raised at Regenerate or Commit go
                    // through the preprocessor.
                    FailureHandlingOptions foption = t0.GetFailureHandlingOptions();
                    foption.SetFailuresPreprocessor(lpp);
                    t0.SetFailureHandlingOptions(foption);

                    // Selected ids are resolved to elements and then filtered to areas; other
                    // selected elements are ignored.
                    ICollection<ElementId> selectedIds = cmdData.Application.ActiveUIDocument.Selection.GetElementIds();
                    List<Element> list = selectedIds.Select(id => brd.GetElement(id)).ToList();

                    List<Element> viewList = new FilteredElementCollector(brd, brd.ActiveView.Id).OfCategory(BuiltInCategory.OST_Areas).ToList();
                    List<Area> selectedAreaList = list.OfType<Area>().ToList();
                    // With no area selected and at least one in the view, the first area the
                    // collector returns is used. With none in either, the empty list is passed on
                    // to the check.
                    if (selectedAreaList.Count == 0 && viewList.Count > 0)
                    {
                        Area area = new FilteredElementCollector(brd, brd.ActiveView.Id).OfCategory(BuiltInCategory.OST_Areas).FirstOrDefault() as Area;
                        selectedAreaList.Add(area);
                    }

                    // A failed check rolls back and reports Failed without showing the window.
                    if (!UserDefinedAreaCreator.CheckIfAllSelectedAreaHostedAreaPlanOnly(
                        brd,
                        selectedAreaList,
                        false
                        ))
                    {
                        t0.RollBack();
                        return Result.Failed;
                    }

                    DuplicateAreasWindCallback callback = new DuplicateAreasWindCallback(brd, selectedAreaList);
                    // False from the window rolls back and returns Cancelled; InputNewAreaName is
                    // read only after a true result.
                    Boolean success = callback.ShowWindowToSelectAreaName();
                    if (!success)
                    {
                        t0.RollBack();
                        return Result.Cancelled;
                    }

                    try
                    {
                        // The plan name is updated before the areas are duplicated, using the same
                        // input; an empty list is passed as the third argument.
                        UserDefinedAreaCreator.UpdateAbsAreaPlanName(callback.InputNewAreaName);
                        UserDefinedAreaCreator.TryDuplicateAreas(
                            brd,
                            selectedAreaList,
                            new List<Area>(),
                            callback.InputNewAreaName
                            );
                    }
                    catch (ApplicationException ex)
                    {
                        // Only ApplicationException is caught; its message is shown after the
                        // rollback. Any other exception leaves this method with the transaction
                        // disposed uncommitted.
                        t0.RollBack();

                        TaskDialog.Show(LanguageItem.Hint, ex.Message);

                        return Result.Failed;
                    }

                    // Regenerate runs before Commit so that the model is up to date inside the
                    // transaction.
                    uiDoc.Document.Regenerate();
                    t0.Commit();
                }
                else
                {
                    // A failed Start returns Failed and shows no message.
                    return Result.Failed;
                }
            }
            // The success message runs only after the transaction has been committed.
            // 平面图已创建，谢谢使用！
            TaskDialog.Show(LanguageItem.Hint, LanguageItem.IDS_AreaCreated_Compliment);
            return Result.Succeeded;
        }
    }
}
