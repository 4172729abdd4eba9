/*
 * Two Revit external-event handlers, each running the colouring delegate stored in its public
 * field when Revit calls Execute in its API context, and naming itself through ToString.
 */
namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ExternalEvents
{
    using System;
    using System.Windows;
    using Autodesk.Revit.UI;

    public class ColorAddedWallEvent : IExternalEventHandler
    {
        /// <summary>
        /// Must be assigned before the event is raised: Execute calls it without a null check, so
        /// an unset field throws NullReferenceException.
        /// </summary>
        public Action<UIApplication> ColorTheWall;

        /// <summary>
        ///  执行方法。
        /// </summary>
        /// <param name="app"></param>
        public void Execute(UIApplication app)
        {
            
                this.ColorTheWall(app);

                
            
        }

        public string GetName()
        {
            return this.ToString();
        }
    }

    public class ColorTheWallEvent : IExternalEventHandler
    {
        public Action<UIApplication> ColorTheWall;

        public void Execute(UIApplication app)
        {
            this.ColorTheWall(app);
        }

        public string GetName()
        {
            return this.ToString();
        }
    }
}
