using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Utils;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces
{
    /// <summary>
    /// 工作量——数据交互
    /// </summary>
    public interface IStatisticsMain
    {
        /// <summary>
        /// 统计主窗口
        /// </summary>
        Window MainWindow { get; set; }

        /// <summary>
        /// 图形窗口
        /// </summary>
        OglWindow OglWindow { get; set; }

        /// <summary>
        /// 统计结果
        /// </summary>
        StatisticsHelper StatisticsHelper { get; }

        /// <summary>
        /// 以Revit程序初始化统计
        /// </summary>
        void UiAppInitialize(UIApplication app);

        /// <summary>
        /// 统计窗口——对筛选的数据进行统计
        /// </summary>
        void StatisticsFilterWithoutCalculation(Action showFilterWindowFunc);

        /// <summary>
        /// 统计——构件实工统计，无筛选器结果
        /// </summary>
        /// <param name="host">承载构件</param>
        /// <param name="action"></param>
        void StatisticsPartsWithoutCalculation(List<ModelInstance> host, Action action);

        /// <summary>
        /// 统计——构件实工统计
        /// </summary>
        /// <param name="host">承载构件</param>
        void StatisticsPartsWithCalculation(List<ModelInstance> host, Action action);

        /// <summary>
        /// 统计窗口——对筛选的数据进行统计
        /// </summary>
        void StatisticsFilterWithCalculation(Action showFilterWindowFunc);

        /// <summary>
        /// 构件时间统计
        /// </summary>
        /// <param name="host">承载构件</param>
        /// <param name="action"></param>
        void StatisticsTimePlanPartsWithCalculation(List<ModelInstance> host, Action action);

        /// <summary>
        /// 查看最后一次统计结果
        /// </summary>
        /// <param name="action"></param>
        void ViewLastResult(Action action);
    }
}
