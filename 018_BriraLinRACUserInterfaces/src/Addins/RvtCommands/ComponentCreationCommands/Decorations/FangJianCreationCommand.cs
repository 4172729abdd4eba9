/*
 * Opens a modeless window for creating FangJian components and connects it to Revit through event
 * handlers. ExecuteInternal checks the active document, builds the view and view model in
 * InitView, makes Revit's main window the owner and shows the window without blocking. The view
 * model then drives the work through events. RoomSelecting starts an element pick, whose result is
 * stored on the view model as UniqueId lists, one list per selection type. CreateProgressChanged
 * opens or closes a progress dialog. The uiapp field is shared by all handlers and must be set
 * before InitView runs; the handlers read ActiveUIDocument through it when they fire, not when the
 * command ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;
using System.Windows.Threading;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views;
using System.Runtime.InteropServices;
using Autodesk.Revit.Attributes;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public partial class FangJianCreationCommand : BaseCommand
    {
        /// <summary>
        /// Assigned in ExecuteInternal before InitView, because every handler wired there reads the
        /// active document through this field when its event fires.
        /// </summary>
        private UIApplication uiapp;
        // 界面
        private FangJianCreationView view;

        /// <summary>
        /// 执行创建
        /// </summary>
        /// <param name="commandData"></param>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            var uidoc = commandData.Application.ActiveUIDocument;
            this.uiapp = commandData.Application;

            // Runs the base class check on the active document before any window is created.
            this.Check(uidoc);

            ComponentType componentType = ComponentType.FangJian;

            InitView(componentType);

            // Making Revit's main window the owner keeps this WPF window above Revit and minimises
            // it along with Revit.
            new System.Windows.Interop.WindowInteropHelper(view).Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

            // Show does not block, so the command returns Succeeded while the window stays open,
            // and all later work happens in the event handlers wired in InitView.
            view.Show();
            return Result.Succeeded;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="componentType"></param>
        private void InitView(ComponentType componentType)
        {
            this.view = new FangJianCreationView();

            var viewModel = new FangJianCreationViewModel(componentType);
            viewModel.Doc = this.uiapp.ActiveUIDocument.Document;

            this.view.FangJianCreationViewModel = viewModel;

            // The lambda ignores the sender and passes the captured, already typed view model to
            // the handler.
            viewModel.RoomSelecting += (_, e) => ViewModel_RoomSelecting(viewModel, e);

            viewModel.ExportIfcHolder = true;

            viewModel.RvtPath = AddInUtility.AddInUtility.GetRvtFilePath(viewModel.Doc);

            // The bool argument marks the start (true) or end (false) of creation. A true opens
            // the dialog only when none is open, so repeated starts don't stack dialogs. A true
            // while a dialog is open does nothing, and a false always closes it.
            viewModel.CreateProgressChanged += (_,e) =>
            {
                if (e && !ProcessDialog.ProcessDialog.IsOpen)
                {
                    ProcessDialog.ProcessDialog.Start();
                    return;
                }

                if (!e)
                {
                    ProcessDialog.ProcessDialog.Close();
                }
            };

            this.view.Closed += (_, __) =>
            {
                // The path comes from viewModel.Doc at close time, which may differ from the
                // starting document if ViewActivated switched it.
                string path = AddInUtility.AddInUtility.GetRvtTempFileDataFileName(viewModel.Doc);
                InternalMethodsForServices.ClearDirectory(path);
            };

            // Subscribed on the application, this handler fires on each view activation in any
            // document. It retargets the view model to the newly active document and turns
            // selection off only when the active view is a schedule. The null check skips the case
            // where no document is active.
            this.uiapp.ViewActivated += (_, __) =>
            {
                if (this.uiapp.ActiveUIDocument != null)
                {
                    viewModel.Doc = this.uiapp.ActiveUIDocument.Document;
                    if (viewModel.Doc.ActiveView.ViewType == Autodesk.Revit.DB.ViewType.Schedule)
                        viewModel.IsSelectable = false;
                    else
                        viewModel.IsSelectable = true;
                }
            };
        }

        /// <summary>
        /// Picks the filter that matches viewModel.SelectionType, lets the user pick elements, and
        /// then stores the result for that same type. For most types the result is a fresh list of
        /// UniqueIds; for 底板面 it builds a preview from each floor's top face instead. If no branch
        /// matches, the filter stays null.
        /// </summary>
        private void ViewModel_RoomSelecting(FangJianCreationViewModel viewModel, EventArgs e)
        {
            var uidoc = uiapp.ActiveUIDocument;
            var doc = uidoc.Document;
            ISelectionFilter filter = null;

            // 判断选择图元类型
            if (viewModel.SelectionType == SelectionType.墙)
            {
                filter = new WallPickFilter();
            }
            else if (viewModel.SelectionType == SelectionType.柱)
            {
                filter = new FamilyInstancePickFilter("柱");
            }
            else if (viewModel.SelectionType == SelectionType.空间分隔符)
            {
                filter = new RoomSeparationLinePickFilter();
            }
            else if (viewModel.SelectionType == SelectionType.风管)
            {
                filter = new FamilyInstancePickFilter(new BuiltInCategory[]{ 
                    // 风管件
                    BuiltInCategory.OST_DuctFitting,
                    // 标准风管
                    BuiltInCategory.OST_FabricationDuctwork, BuiltInCategory.OST_FlexDuctCurves,
                    // 风管
                    BuiltInCategory.OST_DuctCurves, BuiltInCategory.OST_DemoDuct });
            }
            else if (viewModel.SelectionType == SelectionType.管道)
            {
                filter = new PipePickFilter();
            }
            else if (viewModel.SelectionType == SelectionType.底板面)
            {
                filter = new FamilyInstanceTopFacePickFilter("楼板");
            }
             

            IList<Reference> references;
            try
            {
                // Pressing Esc throws OperationCanceledException; returning here leaves any
                // reference lists from earlier picks untouched.
                references = uidoc.Selection.PickObjects(ObjectType.Element, filter, "请选择要放置房间的图元：");
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return;
            }

            // Each branch replaces its list rather than appending, so picking again for the same
            // type discards the previous selection for that type.
            if (viewModel.SelectionType == SelectionType.墙)
            {
                (viewModel as FangJianCreationViewModel).WallReferences = new List<string>();
                foreach (var r in references)
                {
                    (viewModel as FangJianCreationViewModel).WallReferences.Add((doc.GetElement(r) as Element).UniqueId);
                }
            }
            else if (viewModel.SelectionType == SelectionType.柱)
            {
                (viewModel as FangJianCreationViewModel).ColumnReferences = new List<string>();
                foreach (var r in references)
                {
                    (viewModel as FangJianCreationViewModel).ColumnReferences.Add((doc.GetElement(r) as Element).UniqueId);
                }
            }
            else if (viewModel.SelectionType == SelectionType.空间分隔符)
            {
                (viewModel as FangJianCreationViewModel).RoomSeparationReferences = new List<string>();
                foreach (var r in references)
                {
                    (viewModel as FangJianCreationViewModel).RoomSeparationReferences.Add((doc.GetElement(r) as Element).UniqueId);
                }
            }
            else if (viewModel.SelectionType == SelectionType.风管)
            {
                (viewModel as FangJianCreationViewModel).DuctReferences = new List<string>();
                foreach (var r in references)
                {
                    (viewModel as FangJianCreationViewModel).DuctReferences.Add((doc.GetElement(r) as Element).UniqueId);
                }
            }
            else if (viewModel.SelectionType == SelectionType.管道)
            {
                (viewModel as FangJianCreationViewModel).PipeReferences = new List<string>();
                foreach (var r in references)
                {
                    (viewModel as FangJianCreationViewModel).PipeReferences.Add((doc.GetElement(r) as Element).UniqueId);
                }
            }
            else if (viewModel.SelectionType == SelectionType.底板面)
            {
                // This branch also catches cancellation during its own processing. A cancelled
                // PickObjects above returns early where it is called.
                try
                {
                    // For each picked floor, the first top face is read as a planar face. Every
                    // edge curve of every loop is appended to a new PreviewControl's profile, the
                    // material comes from the element's type, and the control's matInstanceId goes
                    // into ViewElementModel. The id is overwritten on each pass, so after picking
                    // three floors only the third floor's id remains.
                    foreach (var r in references)
                    {
                        Floor floor = uidoc.Document.GetElement(r) as Floor;
                        Element element = uidoc.Document.GetElement(r);
                        // A floor with several top faces contributes only the first one returned.
                        Reference floorupsideface = HostObjectUtils.GetTopFaces(floor).FirstOrDefault(); 
                        GeometryObject geoObject = uidoc.Document.GetElement(floorupsideface).GetGeometryObjectFromReference(floorupsideface);
                        PlanarFace face = geoObject as PlanarFace;
                        IList<CurveLoop> curveLoops = face.GetEdgesAsCurveLoops();
                        PreviewControl control = new PreviewControl();
                        control._materialElement = uidoc.Document.GetElement(element.GetTypeId()) as ElementType;
                        foreach (CurveLoop loop in curveLoops)
                        {
                            
                            foreach(Curve curve in loop)
                            {
                                control.profile.Append(curve);
                            }
                        }
                        control.DefineMaterial(uidoc.Document);
                        // ViewElementModel is created on first use and reused for later floors.
                        if (viewModel.ViewElementModel == null)
                        {
                            viewModel.ViewElementModel = new ViewElementModel(null, null);
                        }
                        viewModel.ViewElementModel.ViewElementId = control.matInstanceId;
                    }


                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    return;
                }
            }
        }
    }
}
