/*
 * A shared MEF service connects the Revit model manager with the check-component window. It reads
 * model components through the model manager's current model. Calls that select an expression item
 * or refresh the preview go to the window, and each does nothing when no window is set. A selected
 * wall is resolved to the model components matching its inserts. The Revit host list view is
 * refreshed on idle through reflection and dynamic calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.CalculateEngine;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
    /// <summary>
    /// “质量清算”逻辑控制类
    /// </summary>
    [Export(typeof(ICheckComponentService)), PartCreationPolicy(CreationPolicy.Shared)]
    public partial class CheckComponentService : ICheckComponentService
    {
        /// <summary>
        /// 创建模型构件数量统计、计算手工调整等功能的 依赖性 Service
        /// </summary>
        public IModelComponentManager ModelComponentManager { get { return this._revitModelManager.CurrentModel.ModelComponentManager; } }

        /// <summary>
        /// 创建与Revit交互逻辑的 依赖性 Service
        /// </summary>
        private IRevitModelManager _revitModelManager;

        /// <summary>
        /// Uses the same field the constructor sets, so a new value changes what
        /// ModelComponentManager resolves on its next read.
        /// </summary>
        internal IRevitModelManager RevitModelManager
        {
            get { return this._revitModelManager; }
            set { this._revitModelManager = value; }
        }

        /// <summary>
        /// 从Revit检出构件数据元组 依赖性 Service
        /// </summary>
        [Import]
        internal BriraLin.RvtWrapper.Core.Creation.ICreationApplication RvtModelApp { get; set; }

        /// <summary>
        /// “质量清算”窗口
        /// </summary>
        public CheckComponentWindow CurrentWindow { get; private set; }

        /// <summary>
        /// Backing field for LastQingDanOutputMode; it starts false and the service only stores the
        /// value.
        /// </summary>
        private bool _lastQingDanOutputMode = false;
        /// <summary>
        /// 当前工切数是否 合并输出在同一行工程量清单
        /// </summary>
        public bool LastQingDanOutputMode
        {
            get { return this._lastQingDanOutputMode; }
            set { this._lastQingDanOutputMode = value; }
        }

        private bool _shallHideSelectedComponent = false;
        /// <summary>
        /// 当前选定的构件是否宜暂时隐藏
        /// </summary>
        public bool ShallHideSelectedComponent
        {
            get { return this._shallHideSelectedComponent; }
            set { this._shallHideSelectedComponent = value; }
        }
        /// <summary>
        /// Keyed by Guid and null until assigned; only code in this class can replace it, through
        /// the private setter.
        /// </summary>
        private IDictionary<Guid, IList<AnalysisPropertyInterSolids>> _componentPropertyInterSolids;
        /// <summary>
        /// 与当前构件产生空间关血的、且有价计算式的其它构件 计算结果存储
        /// </summary>
        public IDictionary<Guid, IList<AnalysisPropertyInterSolids>> ComponentPropertyInterSolids
        {
            get { return this._componentPropertyInterSolids; }
            private set { this._componentPropertyInterSolids = value; }
        }
        /// <summary>
        /// “质量清算”构造函数
        /// </summary>
        /// <param name="mgr"></param>
        [ImportingConstructor]
        public CheckComponentService(IRevitModelManager mgr)
        {
            // The manager is stored without a check; if it is null, reading ModelComponentManager
            // throws a NullReferenceException.
            this._revitModelManager = mgr;
        }

        #region 计算式环
        /// <summary>
        /// Unlike the public forwarding methods, this has no null check, so it throws while
        /// CurrentWindow is unset.
        /// </summary>
        private bool IsQd { get { return this.CurrentWindow.IsQingDan; } }
        #endregion

        /// <summary>
        /// 关闭"质量清算"窗口
        /// </summary>
        public void CloseCheckComponentWindow()
        {
            // The window is closed but CurrentWindow keeps the reference, so the null checks
            // elsewhere still see a window afterwards.
            if (this.CurrentWindow != null)
            {
                CurrentWindow.Close();
            }
        }

        public void RefreshPreviewControl(Autodesk.Revit.DB.BoundingBoxXYZ boundingBox)
        {
            // Returns silently when no window exists, so the bounding box is dropped rather than
            // queued.
            if (CurrentWindow==null)
                return;
            // The preview is updated through the window's dispatcher with BeginInvoke, so callers
            // on other threads never touch the control directly and do not wait for the redraw.
            CurrentWindow.Dispatcher.BeginInvoke(new Action(
                () =>
                    {
                        // The bounding box is captured by the closure and used only when the
                        // dispatcher runs the action.
                        CurrentWindow.RefreshPreviewControl(boundingBox);
                    }
                ));
        }
        /// <summary>
        /// 选取计算式相网项
        /// </summary>
        /// <param name="item"></param>
        public void SelectCalculateExpressionItem(CalculateExpressionItem item)
        {
            // Same guard as the preview refresh: with no window the selection request is ignored.
            if (CurrentWindow==null)
                return;
            this.CurrentWindow.SelectCalculateExpressionItem(item);
        }
        /// <summary>
        /// 选取输出式相网项
        /// </summary>
        /// <param name="item"></param>
        public void SelectOutputExpressionItem(OutputExpressionItem item)
        {
            // Ignored when no window exists; otherwise the item goes straight to the window on the
            // caller's thread.
            if (CurrentWindow==null)
                return;
            this.CurrentWindow.SelectOutputExpressionItem(item);
        }

        /// <summary>
        /// 返回"质量清算"是否激活
        /// </summary>
        public bool IsCheckComponentWindowActive
        {
            get
            {
                // All three must hold, so an open window that lost focus to Revit reports false.
                return this.CurrentWindow != null && this.CurrentWindow.IsVisible && this.CurrentWindow.IsActive;
            }
        }
        
        /// <summary>
        /// Has no null check; callers must make sure CurrentWindow is set before forwarding the
        /// components.
        /// </summary>
        private void SetSelectItemByComponent(IList<ModelInstance> selectedComponents)
        {
            this.CurrentWindow.SelectItemByComponent(selectedComponents);
        }

        /// <summary>
        /// The checks are joined with ||, so they run in order wall, ceiling, family instance and
        /// stop at the first that returns true. Only a wall adds entries, so for any other element
        /// the returned list is empty.
        /// </summary>
        private List<ModelInstance> FindNestedComponents(Element selectedElement)
        {
            List<ModelInstance> nestedComponents = new List<ModelInstance>();

            if(FoundNearWallComponent(selectedElement, nestedComponents)
                || (FoundNearCeilingComponent(selectedElement, nestedComponents))
                || (FoundNearFamilyInstanceComponent(selectedElement, nestedComponents)))
            {
                ;
            }
            return nestedComponents;
        }

        private bool FoundNearFamilyInstanceComponent(Element selectedElement, List<ModelInstance> nestedComponents)
        {
            var familyInstance = selectedElement as FamilyInstance;
            // A non-family-instance returns false, which ends the chain with the list unchanged.
            if (familyInstance == null)
                return false;

            return false;
        }

        private bool FoundNearCeilingComponent(Element selectedElement, List<ModelInstance> nestedComponents)
        {
            var selectedCeiling = selectedElement as Ceiling;
            // A non-ceiling returns false so evaluation moves on to the family-instance check.
            if (selectedCeiling == null)
                return false;

            return false;
        }

        private bool FoundNearWallComponent(Element selectedElement, List<ModelInstance> nestedComponents)
        {
            var selectedWall = selectedElement as Wall;
            // A non-wall returns false so the ceiling check is tried next.
            if (selectedWall == null)
                return false;

            // Returns true even when the wall has no inserts, which stops the ceiling and
            // family-instance checks from running.
            nestedComponents.AddRange(GetModelComponents(selectedWall));
            return true;
        }

        private IEnumerable<ModelInstance> GetModelComponents(Wall wall)
        {
            // In the Revit API the four false arguments leave out rectangular openings, shadows,
            // embedded walls and shared embedded inserts.
            var nestedHostIds = wall.FindInserts(false, false, false, false);

            // A wall with no inserts gives an empty sequence and skips the element lookups.
            if (nestedHostIds.Count == 0) return Enumerable.Empty<ModelInstance>();

            // Inserts are matched to model components by their Revit UniqueId; an insert with no
            // matching component adds nothing, and one matched by several components appears once
            // per match.
            return nestedHostIds
                .Select(wall.Document.GetElement)
                .ToArray()
                .SelectMany(x =>
                    this.ModelComponentManager.GetModelInstances(x.UniqueId)
                );
        }

        /// <summary>
        /// Schedules a refresh of Revit's host list view and walks private UI members by name, so
        /// it depends on their runtime shape.
        /// </summary>
        private void RefreshRvtDisplayAfterSelectElement()
        {
            try
            {
                RAC.ExtensionService.RevitEventManager.RaiseIdlingOnce(() =>
                {
                    // Resolved at runtime through dynamic binding; a missing rvtUi member fails
                    // only when the callback runs.
                    dynamic rvtUi = ((dynamic)RevitLoader.Utility.App).rvtUi;

                    object hostControl =
                        rvtUi.Services.Host.GetType().InvokeMember("HostControl", System.Reflection.BindingFlags.GetProperty,
                        null, rvtUi.Services.Host, null);

                    // Each step of the reflection chain is null-checked, so a missing host control
                    // or list view just skips the update.
                    if (hostControl != null)
                    {
                        object listView = hostControl.GetType().InvokeMember("RListView", System.Reflection.BindingFlags.GetProperty,
                        null, hostControl, null);

                        if (listView != null)
                        {
                            // Calls UpdateItems with a single true argument on whatever list view
                            // object the reflection returned.
                            listView.GetType().InvokeMember("UpdateItems", System.Reflection.BindingFlags.InvokeMethod,
                            null, listView, new object[] { true });
                        }
                    }
                });
            }
            catch { ;}
        }
    }
}
