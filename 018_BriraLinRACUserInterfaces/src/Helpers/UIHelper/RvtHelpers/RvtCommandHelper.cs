namespace BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers
{
    /// <summary>
    /// Names of the ribbon buttons of the commands; a button is named after its command class.
    /// </summary>
    public static class RvtCommandHelper
    {
        public const string HelpCommandName = "HelpCommand";
        public const string AboutCommandName = "AboutCommand";
    }
}
