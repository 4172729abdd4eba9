/*
 * Revit external event handler that runs the UIApplication callback held in CreateJsjComponent
 * when Revit raises the event, so the callback runs in a valid API context.
 */
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ExternalEvents
{
    public class CreateJsjComponentEvent : IExternalEventHandler
    {
        /// <summary>
        /// 外部事件中执行的方法
        /// </summary>
        public System.Action<UIApplication> CreateJsjComponent;

        /// <summary>
        /// 外部事件的入口方法
        /// </summary>
        /// <param name="app"></param>
        public void Execute(UIApplication app)
        {
            // An unset callback makes the event do nothing.
            if (CreateJsjComponent != null)
            {
                CreateJsjComponent(app);
            }
        }

        public string GetName()
        {
            return "CreateJsjComponentEvent";
        }
    }
}
