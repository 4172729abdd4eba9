/*
 * Plain data classes for a client verification exchange. They cover account and login details,
 * limit results and limit settings, health reports carrying online counts per serial number, the
 * sessions to take offline, and dog identifiers. They hold no logic. The only behaviour is in
 * ClientHealthBackInfo and ClientOnlineManage, whose list properties start as empty lists. The
 * lists in ClientAccount and the array in ClientActivateConfig start null.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.ExtensionService.Core.Data
{
    /// <summary>
    /// The data the licence server's answers and requests carry (IClientVerifyService).
    /// </summary>
    public class ClientAccount
    {
        public string UserId { get; set; }
        public string ActivateCode { get; set; }
        public bool IsBlackList { get; set; }
        public bool IsForever { get; set; }
        public List<int> Qds { get; set; }
        public List<int> Des { get; set; }
    }

    public class ClientLoginInfo
    {
        public string UserId { get; set; }
        public string Password { get; set; }
    }

    public class ClientLimitResult
    {
        /// <summary>
        /// An object built this way has LimitType at the enum's default value, Count at 0 and
        /// UpdateUrl null.
        /// </summary>
        public ClientLimitResult()
        {
        }

        /// <summary>
        /// UpdateUrl is not set here and stays null.
        /// </summary>
        public ClientLimitResult(ClientLimitType limitType, int count)
        {
            LimitType = limitType;
            Count = count;
        }

        public ClientLimitType LimitType { get; set; }
        public int Count { get; set; }
        public string UpdateUrl { get; set; }
    }

    public class ClientLimitInfo
    {
        public string FullName { get; set; }
        public string Code { get; set; }
        public int Count { get; set; }
    }

    public class ClientActivateConfig
    {
        public bool IsEnable { get; set; }
        /// <summary>
        /// 心跳间隔（分钟）
        /// </summary>
        public int HeartBeatTime { get; set; }
        public int RetryTime { get; set; }
        public ClientLimitInfo[] ClientLimitInfos { get; set; }
    }

    public class ClientHealthInfo
    {
        public string SerialNumber { get; set; }
        public string Token { get; set; }
    }

    public class ClientOnlineInfo
    {
        public string SerialNumber { get; set; }
        public string RequestName { get; set; }
        public int OnlineCount { get; set; }
    }

    public class ClientHealthBackInfo
    {
        public ClientHealthBackInfo()
        {
            // Callers can append online entries without a null check because the list starts
            // empty, but the public setter can still replace it with null.
            ClientOnlineInfos = new List<ClientOnlineInfo>();
        }

        public ClientHealthType ClientHealthType { get; set; }
        public List<ClientOnlineInfo> ClientOnlineInfos { get; set; }
    }

    /// <summary>
    /// The user's answer when the online count is over the limit: the sessions to take offline.
    /// </summary>
    public class ClientOnlineManage
    {
        public ClientOnlineManage()
        {
            // Also starts empty, so the sessions to take offline can be added at once.
            NeedToOfflinesList = new List<string>();
        }

        public string SerialNumber { get; set; }
        public string Token { get; set; }
        public List<string> NeedToOfflinesList { get; set; }
    }

    public class ClientDogInfo
    {
        public string DogId { get; set; }
        public string DogName { get; set; }
    }
}
