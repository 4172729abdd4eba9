namespace BriraLin.RAC.CORE.Logic
{
    /// <summary>
    /// Where a property is shown and which property types are listed.
    /// </summary>
    public static class PropertyShow
    {
        /// <summary>
        /// The application browser.
        /// </summary>
        public const string APPBROWSER = "APPBROWSER";

        /// <summary>
        /// The detail view.
        /// </summary>
        public const string VIEWDETAIL = "VIEWDETAIL";

        /// <summary>
        /// A property of any type.
        /// </summary>
        public const string ANYTYPE = "ANYTYPE";

        /// <summary>
        /// A property of the type only.
        /// </summary>
        public const string PURETYPE = "PURETYPE";
    }
}
