/*
 * A Revit external-event handler: when Revit calls Execute, it passes the UIApplication to the
 * room-initialising delegate stored in its public field, which must be set first.
 */
namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ExternalEvents
{
    using System;
    using Autodesk.Revit.UI;

    public class InitializeRoomInformationEvent : IExternalEventHandler
    {
        public Action<UIApplication> InitializeRoomDatas;

        /// <summary>
        ///  执行方法。
        /// </summary>
        /// <param name="app"></param>
        public void Execute(UIApplication app)
        {
            this.InitializeRoomDatas(app);
        }


        public string GetName()
        {
            return this.ToString();
        }
    }
}
