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

        /// <summary>
        /// The boundary panel's icons: creating, adjusting (reversing) and mirroring boundary lines.
        /// </summary>
        public const string PATH_ICON_12A = "pack://application:,,,/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/BoundaryCreationIcon.png";
        public const string PATH_ICON_12B = "pack://application:,,,/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/BoundaryChangeIcon.png";
        public const string PATH_ICON_12C = "pack://application:,,,/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/BoundaryMirrorIcon.png";

        /// <summary>The code the wall components' codes begin with (COMPONENT_WALL_1E: those of building 1#楼).</summary>
        public const string COMPONENT_WALL = "墙";
        public const string COMPONENT_WALL_1E = "1#墙";

        /// <summary>
        /// The boundary panel's hint while a line is moved; {0}: the step.
        /// </summary>
        public const string MSG_ADJUST_PERCENTAGE = "移动鼠标调整边界线，每次调整{0}";

        /// <summary>
        /// The answers of a connection check: the network (and the address asked) answers, or not.
        /// </summary>
        public const string CONNECTED = "CONNECTED";
        public const string DISCONNECTED = "DISCONNECTED";

        /// <summary>
        /// The about box's note that a newer release than this one is out.
        /// </summary>
        public const string AbateClient = "【已有更新的正式发布版】";
    }
}
