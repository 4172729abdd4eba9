/*
 * Defines a WCF message whose token travels as a SOAP header, separate from a body holding add-in
 * info text and raw bytes.
 */
using BriraLin.ExterenalService.Core;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BriraLin.ExterenalService.Core.DataContract
{
    [MessageContract]
    public class UserInstallEnvironment
    {
        [MessageHeader]
        public string Token { get; set; }

        [MessageBodyMember]
        public string AppAddInInfo { get; set; }

        [MessageBodyMember]
        public byte[] Data { get; set; }
   }
}
