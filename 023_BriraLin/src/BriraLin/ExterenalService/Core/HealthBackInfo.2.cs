/*
 * Data contract pairing a health type with a list of OnlineInfo entries. The constructor starts
 * that list empty, so a newly built instance never has it null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class HealthBackInfo
    {
        [DataMember]
        public HealthType HealthType { get; set; }
        [DataMember]
        public List<OnlineInfo> OnlineInfos {get;set;}

        public HealthBackInfo()
        {
            OnlineInfos = new List<OnlineInfo>();
        }
    }
}
