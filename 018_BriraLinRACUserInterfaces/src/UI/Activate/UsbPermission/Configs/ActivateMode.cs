namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs
{
    /// <summary>
    /// 加密锁激活方式
    /// </summary>
    public enum ActivateMode
    {
        /// <summary>
        /// 网络激活
        /// </summary>
        Net,
        /// <summary>
        /// usb激活（本地）
        /// </summary>
        UsbLocal,
        /// <summary>
        /// usb激活（联网）
        /// </summary>
        UsbNet
    }
}
