/*
 * Two WCF message contracts of identical shape, each sending a token as a message header and an
 * opaque byte array as the message body.
 */
using BriraLin.ExterenalService.Core.DataContract;
using System.ServiceModel;

namespace BriraLin.ExterenalService.Core
{
    [MessageContract]
    public class UserBehaviorMessage
    {
        [MessageHeader]
        public string Token { get; set; }

        [MessageBodyMember]
        public byte[] Data { get; set; }
    }

    [MessageContract]
    public class UserLogMessage
    {
        [MessageHeader]
        public string Token { get; set; }

        [MessageBodyMember]
        public byte[] Data { get; set; }
    }
}
