/*
 * Gathers the ribbon button names as shared string constants. Each value is the constant's name
 * without its Name suffix, except the three that carry their own notes, whose values follow their
 * command classes instead.
 */
namespace BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers
{
    /// <summary>
    /// Names of the ribbon buttons of the commands; a button is named after its command class.
    /// </summary>
    public static class RvtCommandHelper
    {
        /// <summary>
        /// Each value is a const, so it is copied into every calling assembly when that assembly is
        /// compiled; a changed value reaches callers only once they are rebuilt.
        /// </summary>
        public const string LoginCommandName = "LoginCommand";
        public const string Install3DCommandName = "Install3DCommand";
        public const string UpdatesCommandName = "UpdatesCommand";
        /// <summary>
        /// This name differs from UpdatesCommand only by its Query prefix, so a search for one name
        /// can also hit the other.
        /// </summary>
        public const string QueryUpdatesCommandName = "QueryUpdatesCommand";
        public const string OpenWorksetCommandName = "OpenWorksetCommand";
        /// <summary>Sending the quantities is the cost export's button.</summary>
        public const string SendCommandName = "ExportToZaoJiaCommand";
        public const string IssueManageCommandName = "IssueManageCommand";
        public const string ErrorMessageBoxCommandName = "ErrorMessageBoxCommand";
        public const string WarningMessageBoxCommandName = "WarningMessageBoxCommand";
        public const string LoggingCommandName = "LoggingCommand";
        public const string CheckUpdateInfoCommandName = "CheckUpdateInfoCommand";
        public const string ListStructureCommandName = "ListStructureCommand";
        public const string AssemblyCodeCommandName = "AssemblyCodeCommand";
        public const string TotalQuantityCommandName = "TotalQuantityCommand";
        public const string CompleteQuantityCommandName = "CompleteQuantityCommand";
        public const string PlanningQuantityCommandName = "PlanningQuantityCommand";
        /// <summary>The project's components are the component display pane's button.</summary>
        public const string ProjectComponentsCommandName = "ComponentShowPaneCommand";
        /// <summary>The project's statistics are the statistics button.</summary>
        public const string ProjectStatisticsCommandName = "StatisticsCommand";
        public const string WorksetManageCommandName = "WorksetManageCommand";
        public const string HelpCommandName = "HelpCommand";
        public const string AboutCommandName = "AboutCommand";
        /// <summary>
        /// These two end in Checker rather than Command, and the second only adds ForBase, so a
        /// prefix match on the first also matches the second.
        /// </summary>
        public const string InstallComplete3DCheckerName = "InstallComplete3DChecker";
        public const string InstallComplete3DCheckerForBaseName = "InstallComplete3DCheckerForBase";
        public const string ChangeProjectLoginCommandName = "ChangeProjectLoginCommand";
    }
}
