namespace BriraLin.RAC.UserInterfaces.AddIn
{
    /// <summary>
    /// The main frame's marks the component filter reads: the class value of a condition made in
    /// the BIM (component property) mode.
    /// </summary>
    public static class MainFrameWindow
    {
        public const string SHOW_LOGOENTITY = "BIM";
    }
}
