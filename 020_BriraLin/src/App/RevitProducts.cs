namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// Which Revit release the wrapper is built against.
    /// </summary>
    public static class RevitProducts
    {
        /// <summary>
        /// The wrapper is built against the Revit 2014 API (the host's VersionNumber), so the
        /// members that came with Revit 2016 are not there.
        /// </summary>
        public static readonly bool V2016Upper = false;
    }
}
