namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// Which release of the host runs the add-in (read from the host's API assembly: release 2016
    /// is its version 16).
    /// </summary>
    public static class RevitProducts
    {
        public static bool V2016Upper
        {
            get { return typeof(Autodesk.Revit.DB.Element).Assembly.GetName().Version.Major >= 16; }
        }
    }
}
