using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;

namespace Common.Business
{
    /// <summary>
    /// What the key check found: where it looked for the key, and whether a key answered.
    /// </summary>
    internal class ActiveInfo
    {
        public ActivateMode ActivateMode { get; set; }

        public bool HasKey { get; set; }
    }
}
