using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Architecture;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public partial class ZhuanMoCreationCommand : BaseCommand
    {
        private IModelComponentManager _revitInstanceManager;
        private Document _currentDoc;

        /// <summary>
        /// The brick moulds are laid out by the creator window's choices (room and slab) over the
        /// elements they select.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (ValidateEnvironment(commandData.Application.ActiveUIDocument) == false)
                return Result.Cancelled;
            this._currentDoc = commandData.Application.ActiveUIDocument.Document;
            ValidateDocument(this._currentDoc);

            var zhuanMoCreatorView = MefContainer.Container.GetExportedValue<ZhuanMoCreatorView>();
            if (zhuanMoCreatorView.ShowDialog() != true)
                return Result.Cancelled;
            var selectedElements = GetSelectedElements(zhuanMoCreatorView.ViewModel, commandData.Application);
            if (selectedElements.Count == 0)
                return Result.Cancelled;
            zhuanMoCreatorView.ViewModel.AutoLayoutZhuanMo(this._currentDoc, selectedElements, (done, total, text) => { });
            if (zhuanMoCreatorView.ViewModel.FailedIds.Count > 0)
                MessageBox.Show(zhuanMoCreatorView.ViewModel.FailedIds.Count + "个基础没有对应的楼层或外形，未布置砖模", "砖模");
            return zhuanMoCreatorView.ViewModel.IsSucceed ? Result.Succeeded : Result.Cancelled;
        }

        /// <summary>
        /// The foundations of the kinds the window chose: all of them in the active view, or those
        /// the user picks.
        /// </summary>
        private IList<Autodesk.Revit.DB.Element> GetSelectedElements(ZhuanMoCreatorViewModel context, UIApplication uiApp)
        {
            if (context.IsAutoCreating)
            {
                return new FilteredElementCollector(this._currentDoc, this._currentDoc.ActiveView.Id)
                    .WhereElementIsNotElementType().Where(context.IsChosenFoundation).ToList();
            }
            try
            {
                return uiApp.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, new FoundationFilter(context), "请选择基础")
                    .Select(r => this.GetElement(r)).Where(e => e != null).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return new List<Autodesk.Revit.DB.Element>();
            }
        }

        private class FoundationFilter : ISelectionFilter
        {
            private readonly ZhuanMoCreatorViewModel context;

            public FoundationFilter(ZhuanMoCreatorViewModel context)
            {
                this.context = context;
            }

            public bool AllowElement(Autodesk.Revit.DB.Element elem) { return context.IsChosenFoundation(elem); }
            public bool AllowReference(Reference reference, XYZ position) { return true; }
        }

        public ZhuanMoCreationCommand()
            : base()
        {
        }

        /// <summary>
        /// Resolves a picked reference against the current document.
        /// </summary>
        private Autodesk.Revit.DB.Element GetElement(Reference nb)
        {
            return this._currentDoc.GetElement(nb);
        }
    }
}
