/*
 * A serializable settings record with one enable flag and three integers. No defaults are set
 * here, so an absent member deserializes as false or zero.
 */
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class ActivateConfig
    {
        [DataMember]
        public bool IsEnable
        {
            get;
            set;
        }


        [DataMember]
        public int HeartBeatTime
        {
            get;
            set;
        }


        [DataMember]
        public int RetryInterval
        {
            get;
            set;
        }


        [DataMember]
        public int RetryTime
        {
            get;
            set;
        }
    }
}
