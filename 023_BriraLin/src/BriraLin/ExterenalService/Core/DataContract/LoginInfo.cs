/*
 * A data contract that carries a user id and a password as strings. Both members are serialized
 * exactly as the caller sets them.
 */
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public class LoginInfo
    {
        [DataMember]
        public string UserId
        {
            get;
            set;
        }


        [DataMember]
        public string Password
        {
            get;
            set;
        }
    }
}
