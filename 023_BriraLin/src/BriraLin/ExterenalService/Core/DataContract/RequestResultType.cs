/*
 * WCF data-contract enum for a request outcome: Success is 0, Fail is 1.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public enum RequestResultType
    {
        [EnumMember]
        Success=0,
        [EnumMember]
        Fail=1,
    }
}
