/*
 * A data contract that carries a LimitType value together with an update URL string. UpdateUrl
 * stays null when it is not set.
 */
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public class LimitResult
    {
        [DataMember]
        public LimitType LimitType
        {
            get;
            set;
        }


        [DataMember]
        public string UpdateUrl
        {
            get;
            set;
        }
    }
}
