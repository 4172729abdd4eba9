namespace BriraLin.RAC.UserInterfaces.Common.Helpers
{
    /// <summary>Whether the add-in's idling work may run; a window turns it off while it drives Revit itself.</summary>
    public static class RevitEventHandler
    {
        private static bool revitIdling = true;

        public static bool RevitIdling
        {
            get { return revitIdling; }
            set { revitIdling = value; }
        }
    }
}
