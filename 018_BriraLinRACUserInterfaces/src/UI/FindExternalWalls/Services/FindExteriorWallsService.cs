/*
 * Opens and keeps one modeless window for finding exterior walls in Revit, and filters which
 * elements a user may pick by their component parameters. The shared service builds the window
 * lazily on the first popup and passes itself and the current level's layer to the view model.
 * When the window closes, the service clears it, so the next popup builds a fresh one. Wall
 * highlighting runs through a Revit external event built over the search helper, and the wall
 * data's rule checks decide when that event is raised and whether a prompt is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.UserInterfaces.UI.CreateArea.HandlerAndHelper.handler;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper;
using XYZ = Autodesk.Revit.DB.XYZ;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services
{
    /// <summary>
    /// 查找外墙 服务
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), Export]
    public partial class FindExteriorWallsService
    {

        #region 视图相关信息 和服务

        /// <summary>
        /// 视图
        /// </summary>
        private FindExternalWallsWindow window;
        /// <summary>
        /// A window assigned here directly skips the lazy setup, so it gets no new view model,
        /// close handler or external event.
        /// </summary>
        public FindExternalWallsWindow Window
        {
            get
            {
                return window;
            }
            set
            {
                window = value;
            }
        }
        /// <summary>
        /// Runs from the window's Closed handler; clearing the field makes the next popup rebuild
        /// the window, view model and external event.
        /// </summary>
        private void UnloadView()
        {
            window = null;
            OnServiceUninstalled();
        }
        private ExternalEvent initiaRoomExternalEvent;
        public ExternalEvent InitiaRoomExternalEvent
        {
            get
            {
                return initiaRoomExternalEvent;
            }
            set
            {
                initiaRoomExternalEvent = value;
            }
        }
        /// <summary>
        /// Supplied by MEF composition; the highlight handler is built over this instance, so it
        /// must be set before the window is first initialized.
        /// </summary>
        [Import]
        protected ExternalWallsSearchHelper ExternalWallsSearchHelper { get; set; }
        /// <summary>
        /// 模型管理
        /// </summary>
        [Import]
        protected IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// 构件管理
        /// </summary>
        protected IModelComponentManager ComponentManager { get { return RevitModelManager.ActiveRevitModel.ModelComponentManager; } }

        /// <summary>
        /// 获取当前楼层数据
        /// </summary>
        private Layer GetCurrentLayerInfo(Document doc)
        {
            var levelInfo = doc.ActiveView.GenLevel;
            // The level's element id is compared as a decimal string with each layer's RvtId, so
            // level id 312 matches RvtId "312". With no match this returns null, and the view
            // model is initialized with a null layer.
            return RevitModelManager.ActiveRevitModel.ProjLayerMgr.Layers.FirstOrDefault(a => a.RvtId == levelInfo.Id.IntegerValue.ToString());
        }

        /// <summary>
        /// 调起查找外墙对话框
        /// </summary>
        public void PopupFindExteriorWallsWindow(UIApplication uiApp)
        {
            InitializeWindowAndHandler(uiApp);
            // Shown modeless: Topmost over the host, which goes on while it is up (shown again when it was hidden).
            this.window.Show();
        }

        /// <summary>
        /// The body runs only while no window exists, so a repeated popup of an open window only
        /// shows it again.
        /// </summary>
        private void InitializeWindowAndHandler(UIApplication uiApp)
        {
            if (this.window == null)
            {
                // Read before the window is stored, so that a view without a level leaves no half-made window behind.
                Layer currentLayer = this.GetCurrentLayerInfo(uiApp.ActiveUIDocument.Document);
                this.window = new FindExternalWallsWindow();
                this.window.DataContext = new FindExternalWallsViewModel(this);
                ((FindExternalWallsViewModel)this.window.DataContext).Initialize(uiApp, currentLayer);
                this.window.Closed += delegate
                {
                    this.UnloadView();
                };
                this.window.Loaded += delegate
                {
                    // Install waits until the window has loaded, and uninstall follows Closed, so
                    // the two bracket the window's lifetime.
                    this.OnServiceInstalled();
                };

                this.window.Topmost = true;
                // Each new window creates a new external event, replacing the one held before.
                this.InitiaRoomExternalEvent = ExternalEvent.Create(new HighlightWallsEventHandler(this.ExternalWallsSearchHelper));
            }
        }

        /// <summary>
        /// 当我们在构造完数据时，弹出提示，并高亮显示外墙图元
        /// </summary>
        private bool AllowToHighlight(FindExternalWallsViewModel viewModel, Layer layer = null)
        {
            // All is true for an empty list, so with no wall data this branch also raises the
            // event and returns false, with no prompt.
            if (viewModel.WallData.All(wallData => wallData.IsLayersRepeatsRuleValid == false))
            {
                this.InitiaRoomExternalEvent.Raise();
                return false;
            }

            // Reached only when at least one entry passes. A mix of passing and failing entries
            // shows the warning, raises the event, and still returns false.
            if (viewModel.WallData.Any(wallData => wallData.IsLayersRepeatsRuleValid == false))
            {
                bool continueFlag = false;
                TaskDialog.Show("系统提示", "外墙识别条件不充分，墙识别结果可能会有遗漏。\n请手动绘制房间、查找外墙、识别外墙。");
                this.InitiaRoomExternalEvent.Raise();
                return continueFlag;
            }

            // True only for a non-empty list in which every entry passes the rule; this path
            // raises no event.
            return true;
        }

        private void InitialExternalEvent(UIApplication uiApp)
        {
            // The helper is always replaced, but the event is created only when none exists, so an
            // existing event keeps the handler it was built with.
            this.ExternalWallsSearchHelper = new ExternalWallsSearchHelper();
            if (this.InitiaRoomExternalEvent == null)
                this.InitiaRoomExternalEvent = ExternalEvent.Create(new HighlightWallsEventHandler(this.ExternalWallsSearchHelper));

        }
        #endregion
    }

    /// <summary>
    /// Each constructor fills one of the two lookups and leaves the other null, so only one rule
    /// can match per filter.
    /// </summary>
    public class ComponentsSelectionFilter : ISelectionFilter
    {
        private readonly IEnumerable<ComponentType> componentTypes = null;
        private readonly IDictionary<ComponentType, IList<ConstructType>> constructTypes = null;

        public ComponentsSelectionFilter(IEnumerable<ComponentType> componentTypes)
        {
            this.componentTypes = componentTypes;
        }

        public ComponentsSelectionFilter(IDictionary<ComponentType, IList<ConstructType>> constructTypes)
        {
            this.constructTypes = constructTypes;
        }

        public bool AllowElement(Element elem)
        {
            // Only the first "构件类型" parameter is read; other parameters with the same name are
            // ignored.
            if (componentTypes != null && elem.GetParameters("构件类型").Any() && componentTypes.Contains(elem.GetParameters("构件类型").First().AsString().ToEnum<ComponentType>()))
                return true;
            // Needs both parameters: the component type must be a key of the map, and the
            // construct name must be in that key's list. With map {A: [X]}, an element A/X passes
            // and A/Y fails.
            if (constructTypes != null && elem.GetParameters("建筑构件名称").Any() && elem.GetParameters("构件类型").Any() && constructTypes.ContainsKey(elem.GetParameters("构件类型").First().AsString().ToEnum<ComponentType>()) && constructTypes[elem.GetParameters("构件类型").First().AsString().ToEnum<ComponentType>()].Contains(elem.GetParameters("建筑构件名称").First().AsString().ToEnum<ConstructType>()))
                return true;

            return false;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            // Every reference is rejected, so this filter can admit only whole elements.
            return false;
        }
    }

}
