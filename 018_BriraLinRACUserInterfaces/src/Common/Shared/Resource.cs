namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Message texts of the method screens.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// The name of a copied template; {0}: the original's name, {1}: the copy's number.
        /// </summary>
        public const string DuplicateGetName = "{0}-副本{1}";

        public const string ProcManager15 = "已存在同名的做法，请修改名称。";

        public const string Common16 = "提示";
    }
}
