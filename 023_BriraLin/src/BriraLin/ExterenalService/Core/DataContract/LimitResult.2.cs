/*
 * Data contract returning a limit type together with an update URL string.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public class LimitResult
    {
        [DataMember]
        public LimitType LimitType { get; set; }
        [DataMember]
        public string UpdateUrl { get; set; }
    }
}
