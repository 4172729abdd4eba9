using BriraLin.ExterenalService.Core;
using System;
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    /// <summary>
    /// 版本变更信息
    /// </summary>
    [DataContract]
    public class VersionInfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// 变更时间
        /// </summary>
        [DataMember]
        public string DateTime { get; set; }

        /// <summary>
        /// 变更内容
        /// </summary>
        [DataMember]
        public string UpdateLog { get; set; }

        /// <summary>
        /// 升级包WEB端下载路径
        /// </summary>
        [DataMember]
        public string UpdateWebPath { get; set; }
    }
}
