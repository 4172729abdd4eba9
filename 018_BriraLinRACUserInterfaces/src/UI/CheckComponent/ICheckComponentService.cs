using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
    /// <summary>
    /// 构件整体属性统计服务
    /// </summary>
    public interface ICheckComponentService
    {
        /// <summary>
        /// 获取当前构件整体属性统计窗体
        /// </summary>
        CheckComponentWindow CurrentWindow { get; }  

        /// <summary>
        /// 获取或设置是否隐藏选中构件
        /// </summary>
        bool ShallHideSelectedComponent { get; set; }

        /// <summary>
        /// 获取或设置最近的清单输出模式
        /// </summary>
        bool LastQingDanOutputMode { get; set; }

        /// <summary>
        /// 获取构件属性解析体交体集合
        /// </summary>
        IDictionary<Guid, IList<AnalysisPropertyInterSolids>> ComponentPropertyInterSolids { get; }

        /// <summary>
        /// 弹出构件整体属性统计窗体
        /// </summary>
        void PopupCheckComponentWindow(UIDocument document, Element element);

        /// <summary>
        /// 拾取构件
        /// </summary>
        Element PickComponent(UIDocument uiDocument, ObjectType objectType);

        /// <summary>
        /// 关闭构件整体属性统计窗体
        /// </summary>
        void CloseCheckComponentWindow();

        /// <summary>
        /// 刷新装载解析体的Revit预览控件
        /// </summary>
        /// <param name="boundingBoxXyz">BoundingBoxXYZ</param>
        void RefreshPreviewControl(BoundingBoxXYZ boundingBoxXyz);

        /// <summary>
        /// 选中的工程量表达式项
        /// </summary>
        /// <param name="calculateExpressionItem"></param>
        void SelectCalculateExpressionItem(CalculateExpressionItem calculateExpressionItem);

        /// <summary>
        /// 获取构件整体属性统计窗体是否激活
        /// </summary>
        bool IsCheckComponentWindowActive { get; }

        /// <summary>
        /// 选中的输出表达式项
        /// </summary>
        /// <param name="outputExpressionItem"></param>
        void SelectOutputExpressionItem(OutputExpressionItem outputExpressionItem);
    }
}
