/*
 * Revit external event handler that runs the parameterless ReverseBoundaryLines callback when
 * Revit raises the event; the UIApplication argument is not passed on.
 */
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ExternalEvents
{
    public class ReverseBoundaryLinesEvent : IExternalEventHandler
    {
        /// <summary>
        /// 外部事件中执行的方法
        /// </summary>
        public System.Action ReverseBoundaryLines;

        /// <summary>
        /// 外部事件的入口方法
        /// </summary>
        /// <param name="app"></param>
        public void Execute(UIApplication app)
        {
            // With no callback assigned, Execute returns without doing anything.
            if (ReverseBoundaryLines != null)
            {
                ReverseBoundaryLines();
            }
        }

        public string GetName()
        {
            return "ReverseBoundaryLinesEvent";
        }
    }
}
