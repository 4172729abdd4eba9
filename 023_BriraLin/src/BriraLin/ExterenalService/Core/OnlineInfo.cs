/*
 * A data contract with a serial number, a request name and an integer count. If the count is
 * omitted, it deserializes as zero.
 */
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class OnlineInfo
    {
        [DataMember]
        public string SerialNumber
        {
            get;
            set;
        }


        [DataMember]
        public string RequestName
        {
            get;
            set;
        }


        [DataMember]
        public int OnlineCount
        {
            get;
            set;
        }
    }
}
