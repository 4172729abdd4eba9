/*
 * Data contract carrying an enable flag and two integer settings for heartbeat and retry.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class ActivateConfig
    {
        [DataMember]
        public bool IsEnable { get; set; }
        [DataMember]
        public int HeartBeatTime { get; set; }
        [DataMember]
        public int RetryTime { get; set; }
    }
}
