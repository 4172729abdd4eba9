/*
 * Data contract for one online entry: a serial number and a request name as strings, plus an
 * integer online count.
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
        public int OnlineCount { get; set; }
    }
}
