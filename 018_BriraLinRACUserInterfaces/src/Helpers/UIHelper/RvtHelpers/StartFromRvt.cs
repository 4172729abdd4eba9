using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers
{
    /// <summary>
    /// Marks a command started from Revit's ribbon: S at its start, E when it ends, whatever way
    /// it ends.
    /// </summary>
    public static class StartFromRvt
    {
        /// <summary>
        /// The data of the command that is running, or null between commands.
        /// </summary>
        public static ExternalCommandData CommandData { get; private set; }

        public static void S(ExternalCommandData commandData)
        {
            CommandData = commandData;
        }

        public static void E()
        {
            CommandData = null;
        }
    }
}
