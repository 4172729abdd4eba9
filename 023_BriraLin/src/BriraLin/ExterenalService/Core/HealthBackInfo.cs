/*
 * A data contract whose only serialized member is a HealthType value.
 */
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class HealthBackInfo
    {
        [DataMember]
        public HealthType HealthType
        {
            get;
            set;
        }
    }
}
