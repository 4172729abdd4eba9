/*
 * Data contract carrying a user id and password, both serialized as strings.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public class LoginInfo
    {
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string Password { get; set; }
    }
}
