using StateMachine;

namespace BriraLin.RAC.Core.Core.Activation
{
    /// <summary>
    /// Whether the add-in may go on past its start: only with a licence the server verified.
    /// </summary>
    internal class Bootloader
    {
        private static readonly Bootloader instance = new Bootloader();

        private Bootloader()
        {
        }

        public static Bootloader Instance
        {
            get { return instance; }
        }

        public bool DoContinue()
        {
            return LicenseManagerState.State.IsActivated;
        }
    }

    /// <summary>
    /// The texts of the activation screens' close confirmation.
    /// </summary>
    internal static class StringResDesc
    {
        /// <summary>
        /// {0}: the product name.
        /// </summary>
        public const string MsgActivateWindowCloseContent = "{0} 尚未激活。确认退出激活向导吗？退出将关闭 Revit。";

        public const string MsgActivateWindowCloseTitle = "退出激活";
    }
}
