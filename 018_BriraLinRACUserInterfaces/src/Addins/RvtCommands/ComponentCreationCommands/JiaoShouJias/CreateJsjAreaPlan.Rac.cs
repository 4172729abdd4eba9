using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaPlanCreationBaseCommands;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.JiaoShouJias
{
    /// <summary>
    /// Area-plan command of the scaffolding (脚手架) scheme; the rest of the workflow is inherited.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CreateJsjAreaPlan : AreaPlanCreationBaseCommand
    {
        /// <summary>
        /// A new scheme object is built on every read, so changes made to one instance are not
        /// kept.
        /// </summary>
        protected override ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels.UserDefinedAreaScheme AreaScheme { get { return ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels.UserDefinedAreaScheme.JiaoShouJia; } }

        protected override string SchemaName { get { return GetSchemaName(false, false); } }
    }
    [Transaction(TransactionMode.Manual)]
    public class ManualCreateJiaoShouJia : BaseCommand
    {
        /// <summary>
        /// Flow: pick curve elements; the straight, bounded model and detail lines among them
        /// become the project's scaffolding (脚手架) components, on their levels' layers. An empty
        /// selection returns Cancelled.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiapp = commandData.Application;
            if (ValidateEnvironment(uiapp.ActiveUIDocument) == false) return Result.Cancelled;
            var document = uiapp.ActiveUIDocument.Document;
            ValidateDocument(document);
            var selectedIds = this.ChooseElements(uiapp);
            if (selectedIds.Count <= 0) return Result.Cancelled;

            // Only curve elements whose curve is a bounded line are kept; all other selected
            // elements are dropped without notice.
            var lineIds = selectedIds.Select(id => document.GetElement(id) as CurveElement)
                .Where(e => e != null && e.GeometryCurve is Line && e.GeometryCurve.IsBound)
                .Select(e => e.Id).ToList();
            var created = BaseCommands.ComponentMapping.MapElements(document, lineIds, ComponentType.JiaoShouJia, "脚手架");
            return created.Count > 0 ? Result.Succeeded : Result.Cancelled;
        }

        private System.Collections.Generic.ICollection<ElementId> ChooseElements(UIApplication uiapp)
        {
            try
            {
                return uiapp.ActiveUIDocument.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, new CurveElementFilter(), "请选择轴线(使用Shift或Ctrl多选)")
                    .Select(r => r.ElementId).Distinct().ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return new List<ElementId>();
            }
        }

        /// <summary>Any curve element; the line test happens later in ExecuteInternal.</summary>
        private class CurveElementFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
        {
            public bool AllowElement(Element elem) { return elem is CurveElement; }
            public bool AllowReference(Reference reference, XYZ position) { return true; }
        }
    }
    [Transaction(TransactionMode.Manual)]
    public class ModifyJsjBoundary : AreaBoundaryCreationBaseCommand
    {
        public override string AreaPlanName { get { return "脚手架分区"; } }

        /// <summary>The scaffolding boundary can be drawn in any project.</summary>
        public override bool CommandIsEnable
        {
            get { return true; }
        }

        public override string CommandExecuteName
        {
            get
            {
                return "脚手架边界";
            }
        }

        /// <summary>The lines bound the scaffolding areas of the area plan.</summary>
        public override bool IsUsedToArea
        {
            get { return true; }
        }
    }
}
