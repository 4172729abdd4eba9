/*
 * Temporarily hides a fixed set of sixteen model categories in the active view, then calls
 * ViewHelper.ShowAllHiddenElementInActiveView, and reports Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// With manual regeneration, Revit does not regenerate the model automatically after each
    /// change this command makes.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ShowAllHidenElements : BaseCommand
    {
        protected override Result ExecuteInternal
            (
            ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements
            )
        {
            // Each category is looked up in DocumentService's current document, while the hiding
            // is applied to CurrentState.ActiveView, so both must refer to the same document. To
            // cover another category, add one more Category.GetCategory entry to this array.
            CurrentState.ActiveView.HideCategoriesTemporary(new Category[]
                {
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Rooms),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Areas),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Walls),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Floors),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Ceilings),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Stairs),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Ramps),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Doors),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_Windows),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_GenericModel),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_MechanicalEquipment),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_ElectricalEquipment),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_ElectricalFixtures),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_PipeCurves),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_PlumbingFixtures),
                    Category.GetCategory(DocumentService.Instance.CurrentDocument, BuiltInCategory.OST_DuctCurves),
                });

            // This call comes after the temporary hide, so whatever it changes in the active view
            // is applied on top of the category hiding above.
            ViewHelper.ShowAllHiddenElementInActiveView();
            // Succeeded is returned without checking the outcome of either view call.
            return Result.Succeeded;
        }
    }
}
