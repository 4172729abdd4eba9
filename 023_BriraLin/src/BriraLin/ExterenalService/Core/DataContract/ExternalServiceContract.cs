/*
 * Defines the shapes that WCF exchanges with the external service. The data-contract classes
 * describe registration details, request details and a request outcome, and are serialized member
 * by member. The message-contract classes set out the SOAP envelope directly: in each one, Token
 * travels as a SOAP header and the remaining properties form the body. None of the types holds
 * logic or validation, so callers fill in and read the properties themselves.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace BriraLin.ExterenalService.Core.DataContract
{
    /// <summary>
    /// The serializer writes only the members marked DataMember, so a new property without the
    /// attribute is dropped on the wire.
    /// </summary>
    [DataContract]
    public class RegisterInfo
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string AccountType { get; set; }
        [DataMember]
        public string PublishCompanyName { get; set; }
    }
    [DataContract]
    public class RequestInfo
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string OfficePhone { get; set; }
        [DataMember]
        public string Appointment { get; set; }
        [DataMember]
        public string QQ { get; set; }
        [DataMember]
        public string Salesman { get; set; }
        [DataMember]
        public string ApplyDescription { get; set; }
        [DataMember]
        public string Industry { get; set; }
        [DataMember]
        public string Professional { get; set; }
        [DataMember]
        public string Department { get; set; }
        [DataMember]
        public string Province { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string RequestFrom { get; set; }
        /// <summary>
        /// If a sender omits this member, it stays false on the receiving side.
        /// </summary>
        [DataMember]
        public bool IsFree { get; set; }
        [DataMember]
        public ClientVersion ClientVersionInfo { get; set; }
        /// <summary>
        /// If a sender omits either list, it arrives as null rather than empty, so check it before
        /// iterating.
        /// </summary>
        [DataMember]
        public List<string> Qds { get; set; }
        [DataMember]
        public List<string> Des { get; set; }
    }
    [DataContract]
    public class RequestResult
    {
        [DataMember]
        public RequestResultType ResultType { get; set; }
        [DataMember]
        public String ResultInfo { get; set; }
        [DataMember]
        public AdditionResult AdditionResult { get; set; }
        /// <summary>
        /// 试用剩余天数
        /// </summary>
        [DataMember]
        public int RemainTrailTimes { get; set; }

    }
    /// <summary>
    /// Because Token is a header, it can be read without touching AppAddInInfo or the Data bytes in
    /// the body.
    /// </summary>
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
    /// <summary>
    /// Its members match UserBehaviorMessage exactly, so only the type name tells the two apart.
    /// </summary>
    [MessageContract]
    public class UserLogMessage
    {
        [MessageHeader]
        public string Token { get; set; }
        [MessageBodyMember]
        public byte[] Data { get; set; }
    }
}
