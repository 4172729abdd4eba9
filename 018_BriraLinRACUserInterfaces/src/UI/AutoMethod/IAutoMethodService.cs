using System.Collections.Generic;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    /// <summary>
    /// Contract for automatic method assignment: initialize, apply, and optionally cancel or
    /// report.
    /// </summary>
    public interface IAutoMethodService
    {
        /// <summary>
        /// 是否已取消
        /// </summary>
        bool IsCanceled { get; }

        /// <summary>
        /// 进度回调
        /// </summary>
        ProgressPara ProgressPara { get; set; }

        /// <summary>
        /// 自动套项选项数据
        /// </summary>
        AutoMethodOption AutoMethodOption { get; }
        
        /// <summary>
        /// 初始化自动套项
        /// </summary>
        /// <param name="revitApplication">Revit应用程序</param>
        void Initialize(UIApplication revitApplication);

        /// <summary>
        /// 初始化自动套项
        /// </summary>
        /// <param name="revitApplication">Revit应用程序</param>
        /// <param name="option">自动套项设置选项</param>
        /// <param name="ids">构件唯一识别码集合</param>
        /// <param name="filters">过滤器ID集合</param>
        void Initialize(UIApplication revitApplication, AutoMethodOption option, IList<System.Guid> ids,
           IList<string> filters);
        
        /// <summary>
        /// 指定套项
        /// </summary>
        /// <param name="action">指定动作</param>
        void ApplyMethod(System.Action<int, StatusWithStep> action = null);
        
        /// <summary>
        /// 取消
        /// </summary>
        void Cancel();

        /// <summary>
        /// 显示提示消息
        /// </summary>
        void ShowMessage();

        /// <summary>
        /// 统计选中的构件的数量
        /// </summary>
        void DoStatistics();
    }
}
