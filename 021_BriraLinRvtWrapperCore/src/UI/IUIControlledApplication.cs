using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.UI
{
    /// <summary>
    /// 控制应用程序接口
    /// </summary>
    public interface IUIControlledApplication
    {
        /// <summary>
        /// 创建附加功能区选项卡
        /// </summary>
        void CreateRibbonTab(string tabName);

        /// <summary>
        /// 创建功能区面板
        /// </summary>
        IRibbonPanel CreateRibbonPanel(Tab tab, string panelName);
        /// <summary>
        /// Takes no tab argument, so this contract does not name the tab that receives the panel;
        /// use a tab-taking overload when placement matters.
        /// </summary>
        IRibbonPanel CreateRibbonPanel(string panelName);
        /// <summary>
        /// Addresses a custom tab by the same string passed to CreateRibbonTab, whereas the Tab
        /// overload reaches only the AddIns and Analyze tabs listed in that enum.
        /// </summary>
        IRibbonPanel CreateRibbonPanel(string tabName, string panelName);

        /// <summary>
        /// 获取功能区面板集合
        /// </summary>
        List<IRibbonPanel> GetRibbonPanels(string tabName);
        /// <summary>
        /// Tab offers only AddIns and Analyze, so panels on a custom tab must be read through the
        /// string overload.
        /// </summary>
        List<IRibbonPanel> GetRibbonPanels(Tab tab);
        /// <summary>
        /// Takes no tab argument; use an explicit overload when the panels of one particular tab
        /// are needed.
        /// </summary>
        List<IRibbonPanel> GetRibbonPanels();

        /// <summary>
        /// 创建附加命令绑定
        /// </summary>
        IAddInCommandBinding CreateAddInCommandBinding(IRevitCommandId cmdId);

        /// <summary>
        /// 移出附加命令绑定
        /// </summary>
        void RemoveAddInCommandBinding(IRevitCommandId cmdId);

        /// <summary>
        /// 加载附加程序
        /// </summary>
        void LoadAddIn(string path);

        /// <summary>
        ///  目录文件中描述的插件加载为外部应用程序
        /// </summary>
        /// <param name="path">ProgramData\Autodesk\Revit\Addins\{随机文件夹}\*.PackageContents.xml</param>
        void LoadPackageContents(string path);

        /// <summary>
        /// 获取可停靠的Pane
        /// </summary>
        IDockablePane GetDockablePane(DockablePaneId id);

        /// <summary>
        /// 注册可停靠Pane
        /// </summary>
        void RegisterDockablePane(DockablePaneId id, string suggestedName, IIDockablePaneProvider provider);

        /// <summary>
        /// 活动附加程序项ID
        /// </summary>
        IAddInId ActiveAddInId { get; }

        /// <summary>
        /// 已加载的外部装载应用程序
        /// </summary>
        IExternalApplicationArray LoadedApplications { get; }

        /// <summary>
        /// Is the active Addin Late Loading?
        /// </summary>
        /// <returns>True if the active Addin is loading late, false otherwise</returns>
        bool IsLateAddinLoading { get; }

        IControlledApplication ControlledApplication { get; }

        /// <summary>
        /// 显示选项进程
        /// </summary>
        event System.EventHandler<DisplayingOptionsDialogEventArgs> DisplayingOptionsDialog;
        /// <summary>
        /// 执行空闲进程
        /// </summary>
        event System.EventHandler<IdlingEventArgs> Idling;
        /// <summary>
        /// 显示对话框进程
        /// </summary>
        event System.EventHandler<DialogBoxShowingEventArgs> DialogBoxShowing;
        /// <summary>
        /// 关闭程序进程
        /// </summary>
        event System.EventHandler<ApplicationClosingEventArgs> ApplicationClosing;
        /// <summary>
        /// 已激活视图进程
        /// </summary>
        event System.EventHandler<ViewActivatedEventArgs> ViewActivated;
        /// <summary>
        /// 正激活视图进程
        /// </summary>
        event System.EventHandler<ViewActivatingEventArgs> ViewActivating;
    }
}
