/*
 * Owns one highlight handler and its Revit ExternalEvent, created once when the class is first
 * touched; InitExternalEvent exists only to trigger that. Lookup loads the locator's current
 * component instance and the window into the shared handler and raises the event, and Revit runs
 * Execute later, so a second Lookup before then replaces the first one's values.
 */
using System;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ExternalEvent;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    /// <summary>
    /// 独立构件统计中，构件高亮处理外部事件的处理
    /// </summary>
    public static class StatisticLookupUtils
    {
        private static readonly CheckComponentExternalEvent checkComponentEvt = new CheckComponentExternalEvent();
        private static readonly Autodesk.Revit.UI.ExternalEvent extCheck = Autodesk.Revit.UI.ExternalEvent.Create(checkComponentEvt);
        static StatisticLookupUtils()
        {
        }
        //调用以触发静态初始化，创建外部事件
        public static void InitExternalEvent()
        {
        }
        public static void Lookup(BimWindowBase window, UIApplication uiApp, Guid id)
        {
            checkComponentEvt.ModelInstance = ViewModelLocator.Locator.CurComponentInstance;
            checkComponentEvt.MainWindow = window;
            extCheck.Raise();
        }
        

    }
}
