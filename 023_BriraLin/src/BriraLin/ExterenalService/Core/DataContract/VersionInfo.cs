using System.Runtime.Serialization;
namespace BriraLin.ExterenalService.Core.DataContract
{
    /// <summary>
    /// 产品版本上传的信息，为数据传输结构模型
    /// </summary>
    [DataContract]
    public class VersionInfo
    {
        /// <summary>
        /// 所属产品的类型
        /// </summary>
        [DataMember]
        public LimitType LimitType { get; set; }
        /// <summary>
        /// 客户端的版本号
        /// </summary>
        [DataMember]
        public string Version { get; set; }
        /// <summary>
        /// 更新的日期时间
        /// </summary>
        [DataMember]
        public string DateTime { get; set; }
        /// <summary>
        /// 更新日志
        /// </summary>
        [DataMember]
        public string UpdateLog { get; set; }
        /// <summary>
        /// 客户端更新程序下载路径
        /// </summary>
        [DataMember]
        public string UpdateWebPath { get; set; }
    }
}
