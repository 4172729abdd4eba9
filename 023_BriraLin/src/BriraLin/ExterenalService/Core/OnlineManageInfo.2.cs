/*
 * Data contract pairing a serial number and token with a list of string entries to take offline.
 * The constructor starts that list empty rather than null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class OnlineManageInfo
    {
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public string Token { get; set; }
        [DataMember]
        public List<string> NeedToOfflinesList { get; set; }

        public OnlineManageInfo()
        {
            NeedToOfflinesList = new List<string>();
        }
    }
}
