using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.Views;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaPlanCreationBaseCommands
{
    /// <summary>
    /// Creates area plans of one area scheme: the user picks the levels in the area-plan window,
    /// which creates a plan per level.
    /// </summary>
    public abstract class AreaPlanCreationBaseCommand : BaseCommand
    {
        protected abstract UserDefinedAreaScheme AreaScheme { get; }

        protected abstract string SchemaName { get; }

        /// <summary>
        /// The names the area-plan window gives a scheme: the building-area scheme or the
        /// scaffold scheme, as the scheme's name or as the prefix of its plans' names.
        /// </summary>
        protected string GetSchemaName(bool isJianZhuMianJi, bool isViewName)
        {
            if (isJianZhuMianJi)
            {
                return isViewName ? CreateAreaPlanViewModel.JianzhuMianjiAreaViewNamePrefix : CreateAreaPlanViewModel.JianzhuMianjiAreaSchemaName;
            }
            return isViewName ? CreateAreaPlanViewModel.JiaoShouJiaViewNamePrefix : CreateAreaPlanViewModel.JiaoShouJiaSchemaName;
        }

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            ValidateDocument(uiDocument.Document);

            var view = MefContainer.Container.GetExportedValue<CreateAreaPlanView>();
            view.CreateAreaPlanViewModel.Initilize(SchemaName, AreaScheme);
            view.ShowDialog();
            return view.CreateAreaPlanViewModel.HasCreatedPlanView ? Result.Succeeded : Result.Cancelled;
        }
    }
}
