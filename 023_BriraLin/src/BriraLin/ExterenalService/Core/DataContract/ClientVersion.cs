/*
 * Carries a desktop tool's version details as a data contract. Every one of its nine
 * auto-properties is marked DataMember, so a DataContractSerializer writes and reads them all. No
 * property checks or converts its value.
 */
using System;
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    /// <summary>
    /// 桌面工具的版本信息数据结构
    /// </summary>
    [DataContract]
    public class ClientVersion
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        [DataMember]
        public string ProductName
        {
            get;
            set;
        }
        /// <summary>
        /// 版本号
        /// </summary>
        [DataMember]
        public string Version
        {
            // Version is free text, and nothing here parses or compares it.
            get;
            set;
        }
        /// <summary>
        /// 上传日期
        /// </summary>
        [DataMember]
        public string Date
        {
            // Date is a string, so its format is whatever the sender writes, and nothing links it
            // to Year.
            get;
            set;
        }
        /// <summary>
        /// 发布年份
        /// </summary>
        [DataMember]
        public int Year
        {
            // Year is an int, so it stays 0 when never set.
            get;
            set;
        }
        /// <summary>
        /// 版本名称
        /// </summary>
        [DataMember]
        public string VersionName
        {
            get;
            set;
        }
        /// <summary>
        /// 补丁号
        /// </summary>
        [DataMember]
        public string PatchNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 补丁名称
        /// </summary>
        [DataMember]
        public string PatchName
        {
            get;
            set;
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        [DataMember]
        public string ProductCode 
        {
            get;
            set;
        }
        /// <summary>
        /// 该桌面工具是否免费
        /// </summary>
        [DataMember]
        public bool IsFree
        {
            // IsFree defaults to false, so an unset value reads as not free.
            get;
            set;
        }
      
    }
}
