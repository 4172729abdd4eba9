using BriraLin.ExterenalService.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    /// <summary>
    /// 注册信息
    /// </summary>
    [DataContract]
    public class RegisterInfo
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// 账户类型
        /// </summary>
        [DataMember]
        public string AccountType { get; set; }

        /// <summary>
        /// 发布公司名称
        /// </summary>
        [DataMember]
        public string PublishCompanyName { get; set; }
    }

    /// <summary>
    /// 申请信息
    /// </summary>
    [DataContract]
    public class RequestInfo
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember]
        public string Phone { get; set; }

        /// <summary>
        /// 办公电话
        /// </summary>
        [DataMember]
        public string OfficePhone { get; set; }

        /// <summary>
        /// 职务
        /// </summary>
        [DataMember]
        public string Appointment { get; set; }

        /// <summary>
        /// QQ
        /// </summary>
        [DataMember(Name = "QQ")]
        public string QqNumber { get; set; }

        /// <summary>
        /// 销售人员
        /// </summary>
        [DataMember]
        public string Salesman { get; set; }

        /// <summary>
        /// 申请说明
        /// </summary>
        [DataMember]
        public string ApplyDescription { get; set; }

        /// <summary>
        /// 行业
        /// </summary>
        [DataMember]
        public string Industry { get; set; }

        /// <summary>
        /// 专业
        /// </summary>
        [DataMember]
        public string Professional { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        [DataMember]
        public string Department { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        [DataMember]
        public string Province { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// 申请来源
        /// </summary>
        [DataMember]
        public string RequestFrom { get; set; }

        /// <summary>
        /// 是否使用免费版本
        /// </summary>
        [DataMember]
        public bool IsFree { get; set; }

        /// <summary>
        /// Client version details sent with the request. ClientVersion is not shown here, so its
        /// members go on the wire exactly as its own contract defines them.
        /// </summary>
        [DataMember]
        public ClientVersion ClientVersionInfo { get; set; }

        /// <summary>
        /// QDS
        /// </summary>
        [DataMember(Name = "Qds")]
        public List<string> Qualifications { get; set; }

        /// <summary>
        /// DES
        /// </summary>
        [DataMember(Name = "Des")]
        public List<string> Descriptions { get; set; }

    }

    /// <summary>
    /// 试用结果
    /// </summary>
    [DataContract]
    public class RequestResult
    {
        /// <summary>
        /// Outcome of the trial request. On the wire this travels as the enum's member name, so
        /// renaming a RequestResultType member breaks clients built against the old name.
        /// </summary>
        [DataMember]
        public RequestResultType ResultType { get; set; }

        /// <summary>
        /// 结果信息
        /// </summary>
        [DataMember]
        public string ResultInfo { get; set; }

        /// <summary>
        /// 附加服务
        /// </summary>
        [DataMember]
        public AdditionResult AdditionResult { get; set; }

        /// <summary>
        /// 剩余免费次数
        /// </summary>
        [DataMember]
        public int RemainTrailTimes { get; set; }

        /// <summary>
        /// The data contract serializer does not run this constructor when it deserializes, so a
        /// received RequestResult only holds the AdditionResult value that was actually sent.
        /// </summary>
        public RequestResult()
        {
            // Instances built in code start with no additional service unless a caller sets one.
            AdditionResult = AdditionResult.None;
        }
    }
}
