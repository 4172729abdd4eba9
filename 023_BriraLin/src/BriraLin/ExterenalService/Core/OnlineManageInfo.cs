/*
 * A data contract that combines a serial number and a token with the list NeedToOfflinesList. The
 * list starts as null, so receivers must handle both null and empty lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class OnlineManageInfo
    {
        [DataMember]
        public string SerialNumber
        {
            get;
            set;
        }


        [DataMember]
        public string Token
        {
            get;
            set;
        }


        [DataMember]
        public List<string> NeedToOfflinesList
        {
            get;
            set;
        }
    }
}
