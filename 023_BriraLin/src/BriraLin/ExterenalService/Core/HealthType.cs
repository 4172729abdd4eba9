/*
 * WCF data-contract enum of five health states with fixed values 0 to 4, each marked EnumMember so
 * it serializes.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public enum HealthType
    {
        [EnumMember]
        NormalHealth = 0,
        [EnumMember]
        UpperToLimit = 1,
        [EnumMember]
        SelfOut = 2,
        [EnumMember]
        InVaild = 3,
        [EnumMember]
        TimeOut = 4,
    }
}
