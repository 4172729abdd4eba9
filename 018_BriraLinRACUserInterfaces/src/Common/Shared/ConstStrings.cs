namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Plain constants of the screens: folders and file names.
    /// </summary>
    public static class ConstStrings
    {
        /// <summary>
        /// The folder (under the rules folder) of the shipped default method databases.
        /// </summary>
        public const string Recover = "Recover";

        /// <summary>
        /// The folder (under the user folder) of the user's method databases.
        /// </summary>
        public const string User = "User";

        /// <summary>
        /// The method database of one rule database; {0}: the rule database's name.
        /// </summary>
        public const string MethodDbFileXml = "{0}_Method.db";
    }
}
