/*
 * Data contract holding a serial number and a token, both serialized as strings.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class HealthInfo
    {
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public string Token { get; set; }
    }
}
