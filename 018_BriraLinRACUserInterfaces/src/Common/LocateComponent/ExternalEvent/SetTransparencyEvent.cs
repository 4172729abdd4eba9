/*
 * Revit external event handler whose Execute runs the SetTransparency delegate, when one is
 * assigned, with the UIApplication that Revit passes in.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent.ExternalEvent
{
    /// <summary>
    /// 设置视图透明化的外部事件
    /// </summary>
    public class SetTransparencyEvent : IExternalEventHandler
    {
        /// <summary>
        /// 设置透明化的委托事件
        /// </summary>
        public Action<UIApplication> SetTransparency;

        public void Execute(UIApplication app)
        {
            if (SetTransparency != null)
                SetTransparency(app);
        }

        public string GetName()
        {
            // Fixed name that Revit reports for this handler.
            return "SetTransparency";
        }
    }
}
