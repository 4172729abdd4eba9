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

        /// <summary>
        /// The name of a creation command's cleanup (its transaction).
        /// </summary>
        public const string CLEAR_TRASH = "清除无效构件";

        /// <summary>
        /// The parameter that marks an element made by the creators.
        /// </summary>
        public const string NBIM_CREATE = "NBIM_CREATE";
    }
}
