using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator
{
    /// <summary>
    /// 交互面板的委托每次创建子面板时会创建新的交互面板, 此服务使新创建的面板使用已存在的面板
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class JiaoShouJiaCreatorService
    {
        /// <summary>
        /// 当前交互面板是否已被打开
        /// </summary>
        public bool IsWindowActive { get; set; }

        /// <summary>
        /// The file of the linked model the panel works on (its walls are mirrored); empty for the
        /// open document itself.
        /// </summary>
        public string SelectedLinkInstanceFile { get; set; }

        /// <summary>
        /// 当前打开的交互面板实例
        /// </summary>
        public ModifyAreaBoundaryWindow CurrentWindow { get; set; }

        /// <summary>
        /// 显示交互面板
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="isEditModel"></param>
        /// <param name="isComplex"></param>
        public void ShowWindow(Autodesk.Revit.UI.UIApplication uiApp, Layer layer, bool isEditModel, bool isComplex = false)
        {
            // 如果当前界面已经被打开，则不再重新实例化界面
            if (IsWindowActive)
            {
                // IsWindowActive can be true while no panel is stored; in that case nothing is
                // shown and Setup is not called.
                if (CurrentWindow != null)
                {
                    // No parameters are overridden; the event is raised with the build-area
                    // command id and an empty override set.
                    var parameterOverrides = new Dictionary<string, string>
                    {
                    };

                    EventArgsTransfer eventArgsTransfer = new EventArgsTransfer((int)RevitEventIDs.STARTCOMMAND_BUILDAREA, EventArgsTransType.External, parameterOverrides);
                    // Ends the previous event on the reused panel before the layer is replaced and
                    // Setup runs again.
                    CurrentWindow.ViewModel.OnEventEnded(eventArgsTransfer);

                    // 完成业务逻辑调用，重新设置图层信息
                    CurrentWindow.ViewModel.Layer = layer;

                    // 显示当前界面
                    CurrentWindow.Show();
                    // 完成业务逻辑调用
                    CurrentWindow.ViewModel.Setup(uiApp, isEditModel, isComplex);
                }
            }
            else
            {
                // The panel comes from the container, which gives it its view model; it edits the
                // given storey.
                ModifyAreaBoundaryWindow modifyWindow = BriraLin.Framework.MefContainer.Container.GetExportedValue<ModifyAreaBoundaryWindow>();
                modifyWindow.ViewModel.Layer = layer;
                // Stored before Show so that a later call can reuse this panel, but IsWindowActive
                // is not set here.
                CurrentWindow = modifyWindow;
                
                // 显示当前界面
                modifyWindow.Show();
                // 完成业务逻辑调用
                ((ModifyAreaBoundaryWindowViewModel) modifyWindow.DataContext).Setup(uiApp, isEditModel, isComplex);
            }
        }
    }
}
