/*
 * Serializable account record. The constructor starts QuotaIds and DeviceIds as empty lists.
 * DataContractSerializer does not run constructors, so a deserialized instance whose payload omits
 * them keeps them null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class Account
    {
        [DataMember]
        public string UserId;
        [DataMember]
        public string ActivatedCode { get; set; }

        [DataMember]
        public bool IsBlackList { get; set; }

        [DataMember]
        public bool IsForever { get; set; }

        [DataMember]
        public List<int> QuotaIds { get; set; }

        [DataMember]
        public List<int> DeviceIds { get; set; }

        public Account()
        {
            QuotaIds = new List<int>();
            DeviceIds = new List<int>();
        }
    }
}
