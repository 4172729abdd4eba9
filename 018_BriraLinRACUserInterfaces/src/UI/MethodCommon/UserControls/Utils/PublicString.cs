namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Utils
{
    /// <summary>
    /// The codes of the expression editor's branches: a property row's ParentCode names the branch it
    /// is under.
    /// </summary>
    public static class PublicString
    {
        /// <summary>
        /// The component type's properties.
        /// </summary>
        public const string PROPERTY = "PROPERTY";

        /// <summary>
        /// The installation properties (装机) of an installation component class.
        /// </summary>
        public const string ZHUANG_JI = "ZHUANG_JI";
    }
}
