namespace BriraLin.RAC.ExtensionService.Core.Data
{
    public enum ClientHealthType
    {
        /// <summary>
        /// The values are explicit, so renumbering changes what stored or sent values mean. None is
        /// the default.
        /// </summary>
        None = 0,

        /// <summary>
        /// DSign已到期，开始请求“再次授权”服务器。
        /// </summary>
        RefreshAuth = 1,

        /// <summary>
        /// 获取本地的所有业务相关的信息。
        /// </summary>
        CollectLocalInfo = 2,

        /// <summary>
        /// 用户命令发生时进行的采集。
        /// </summary>
        CollectCommands = 3,

        CollectProjectInfo = 4,

        CollectLog = 5,

        /// <summary>
        /// The heartbeat's answers: the session goes on, the online count is over the limit (the
        /// online sessions come with it), or the session ends as offline, expired or to upgrade.
        /// </summary>
        Normal = 6,

        Disconnected = 7,

        OfflineUtilTime = 8,

        OfflineExpired = 9,

        UpgradeUtilTime = 10
    }
}
