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
            zhuanMoCreatorView.ViewModel.AutoLayoutZhuanMo(this._currentDoc, selectedElements, (done, total, text) => { });
            return Result.Succeeded;
        }

        private bool CheckFamilyExistent(string familyName)
        {
            // Collects only instances, not types, from the current document, so _currentDoc must
            // be set before this runs.
            FilteredElementCollector familyCollector = new FilteredElementCollector(this._currentDoc);
            familyCollector.WhereElementIsNotElementType();

            // Only user-created families count, and the name must match exactly and
            // case-sensitively. A built-in family with the same name is ignored.
            Family existFamily = familyCollector.OfClass(typeof(Family)).Cast<Family>().ToList().Find(f =>
                f.IsUserCreated && f.Name == familyName);

            // An empty document or no match gives false.
            if (existFamily == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Handles a newly created model instance. It binds the instance to a Revit element only
        /// when a family named after the instance's TypeName is loaded. Otherwise the user is shown
        /// a message and the instance is left unbound.
        /// </summary>
        private void ModelInstanceCreated(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
            if (this.CheckFamilyExistent(e.Instance.TypeName))
            {
                Element element = this.UpdateRevitFamilyInstance(e.Instance);
                // Stores the Revit element's integer id on the instance so
                // GetElement(ModelInstance) can resolve it later. Update must follow this so the
                // manager persists the new id.
                e.Instance.ElementId = element.Id.IntegerValue;

                this._revitInstanceManager.Update(e.Instance);
            }
            else
                MessageBox.Show("根据您设计的图形,程序无法创建墙,请将图形适度平整化");
        }
        private IList<Autodesk.Revit.DB.Element> GetSelectedElements(ZhuanMoCreatorViewModel context, UIApplication uiApp)
        {
            // Reading SelectedRoom and SelectedSlab requires both to be set on the view model.
            var roomId = context.SelectedRoom.Id;
            var slabId = context.SelectedSlab.Id;

            SelRoomForBaseloopFilter filter = new SelRoomForBaseloopFilter(roomId);
            return null;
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
        /// <summary>
        /// Rebuilds an ElementId from the stored integer. If the element has since been deleted,
        /// the lookup finds nothing.
        /// </summary>
        private Autodesk.Revit.DB.Element GetElement(ModelInstance instance)
        {
            return this._currentDoc.GetElement(new ElementId(instance.ElementId));
        }

    }
}
