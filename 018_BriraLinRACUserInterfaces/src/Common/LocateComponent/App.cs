using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent
{
    /// <summary>
    /// What the locate window keeps of Revit while it is open: the view it was opened from.
    /// </summary>
    public class App
    {
        private static readonly App current = new App();

        public static App Current
        {
            get { return current; }
        }

        /// <summary>
        /// Revit's active graphical view when the locate window opened.
        /// </summary>
        public View CurrentRevitActiveView { get; set; }
    }
}
