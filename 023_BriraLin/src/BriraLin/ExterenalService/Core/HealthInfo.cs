/*
 * A data contract that pairs a serial number with a token string. Neither value is validated or
 * given a default here.
 */
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class HealthInfo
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
    }
}
