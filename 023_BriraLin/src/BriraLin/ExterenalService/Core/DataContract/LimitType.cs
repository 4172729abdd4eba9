/*
 * WCF data-contract enum of three run-limit choices with fixed values 0, 1 and 2, each marked
 * EnumMember.
 */
using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public enum LimitType
    {
        //不允许运行
        [EnumMember]
        NotAllowRun = 0,
        //适配运行
        [EnumMember]
        Apapted = 1,
        //获取最新文件
        [EnumMember]
        Newest = 2,
    }
}
