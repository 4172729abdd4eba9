/*
 * Runs the brick-mould layout: it shows a dialog, fixes the selection category to structural
 * foundations, gathers foundation elements from the active view or by an interactive pick, and
 * hands them to the dialog's view model to lay out the moulds. ExecuteInternal stores the active
 * document and the model component manager in fields at its start, and the helper methods read
 * those fields, so they work only after that has happened. A handler for created model instances
 * checks that a family of the instance's type name exists before calling
 * UpdateRevitFamilyInstance.
 */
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
using BriraLin.RAC.Core.Core.RevitModel;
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
        /// <summary>
        /// Set from the active Revit model on each run; ModelInstanceCreated uses it to record
        /// Revit ids on instances.
        /// </summary>
        private IModelComponentManager _revitInstanceManager;
        private Document _currentDoc;

        /// <summary>
        /// The brick-mould window chooses the foundations and the mould; the moulds are laid round
        /// the foundations taken (all in the active view, or picked). Cancelled when the window is
        /// closed or nothing is laid out.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            this._currentDoc = commandData.Application.ActiveUIDocument.Document;
            this._revitInstanceManager = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel.ModelComponentManager;
            var zhuanMoCreatorView = MefContainer.Container.GetExportedValue<ZhuanMoCreatorView>();
            if (zhuanMoCreatorView.ShowDialog() == true)
            {
                var context = zhuanMoCreatorView.ViewModel;
                // Room and slab both get the same structural-foundation category, so
                // GetSelectedElements builds its filter from that category's id.
                context.SelectedRoom = Category.GetCategory(this._currentDoc, BuiltInCategory.OST_StructuralFoundation);
                context.SelectedSlab = context.SelectedRoom;
                // The progress callback ignores its arguments, so progress reports are discarded;
                // an empty list from a cancelled pick still reaches the layout, and the result
                // then rests on IsSucceed.
                context.AutoLayoutZhuanMo(this._currentDoc, GetSelectedElements(context, commandData.Application), (done, total, text) => { });
                if (context.IsSucceed)
                    return Result.Succeeded;
            }
            return Result.Cancelled;
        }

        private bool CheckFamilyExistent(string familyName)
        {
            FilteredElementCollector familyCollector = new FilteredElementCollector(this._currentDoc);
            familyCollector.WhereElementIsNotElementType();

            // Only user-created families count, and the name must match exactly, so a built-in
            // family with the same name gives false.
            Family existFamily = familyCollector.OfClass(typeof(Family)).Cast<Family>().ToList().Find(f =>
                f.IsUserCreated && f.Name == familyName);

            if (existFamily == null)
                return false;
            else
                return true;
        }

        private void ModelInstanceCreated(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
            // The instance's type name is used as the family name; when no such family exists,
            // nothing is updated and the user sees a message instead.
            if (this.CheckFamilyExistent(e.ComponentInstance.TypeName))
            {
                Element element = this.UpdateRevitFamilyInstance(e.ComponentInstance);
                // Stores the Revit element's id on the instance (and the manager keys it anew), so
                // GetElement(ModelInstance) can resolve it later.
                this._revitInstanceManager.ModifyModelInstanceRvtId(e.ComponentInstance, element.UniqueId);
            }
            else
                MessageBox.Show("根据您设计的图形,程序无法创建墙,请将图形适度平整化");
        }
        private IList<Autodesk.Revit.DB.Element> GetSelectedElements(ZhuanMoCreatorViewModel context, UIApplication uiApp)
        {
            var roomId = context.SelectedRoom.Id;
            var slabId = context.SelectedSlab.Id;

            SelRoomForBaseloopFilter filter = new SelRoomForBaseloopFilter(roomId);
            // In auto mode, every non-type element of the active view that the filter allows is
            // taken, with no pick.
            if (context.IsAutoCreating)
                return new FilteredElementCollector(this._currentDoc, this._currentDoc.ActiveView.Id).WhereElementIsNotElementType()
                    .Where(element => filter.AllowElement(element)).ToList();
            try
            {
                // The same filter limits what the user can pick; each reference is turned into its
                // element through the document stored in _currentDoc.
                return uiApp.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, filter, "请选择基础").Select(GetElement).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Pressing Esc ends the pick with this exception; an empty list is returned rather
                // than cancelling the command.
                return new List<Autodesk.Revit.DB.Element>();
            }
        }

        public ZhuanMoCreationCommand()
            : base()
        {
        }

        private Autodesk.Revit.DB.Element GetElement(Reference nb)
        {
            return this._currentDoc.GetElement(nb);
        }
        /// <summary>
        /// Finds the instance's element by its stored id. If the element has since been deleted,
        /// the lookup finds nothing.
        /// </summary>
        private Autodesk.Revit.DB.Element GetElement(ModelInstance instance)
        {
            return this._currentDoc.GetElement(instance.RvtId);
        }

    }
}
