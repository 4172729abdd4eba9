using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.Activate.Serializable;
using Common.Business;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Activate
{
    /// <summary>
    /// The USB-key licence as the key screens share it: the key service, the licence holder, the
    /// reason the last key check refused, and the check's log lines.
    /// </summary>
    internal class Activate
    {
        private static readonly Activate instance = new Activate();

        /// <summary>
        /// Why the last key check refused; empty after a check a key passed.
        /// </summary>
        public static string last_err = string.Empty;

        private Activate()
        {
            ActivateService = new UsbKeyActivateService();
        }

        public static Activate Instance
        {
            get { return instance; }
        }

        public IActivateService ActivateService { get; private set; }

        /// <summary>
        /// The licence holder; null until the key check loads it from the cache.
        /// </summary>
        public ActivatedUserInfo UserInfo { get; set; }

        /// <summary>
        /// A line of the key check in the add-in's log: level 4 and above are refusals.
        /// </summary>
        public static void putout_log(string message, int level)
        {
            if (level >= 4)
            {
                FrameworkSetting.Logger.Warn(message);
            }
            else
            {
                FrameworkSetting.Logger.Info(message);
            }
        }
    }
}
