using System.Runtime.Serialization;

namespace BriraLin.ExterenalService.Core.DataContract
{
    /// <summary>
    /// None starts at 1, so an unset field (0) matches no member here.
    /// </summary>
    [DataContract]
    public enum AdditionResult
    {
        /// <summary>
        ///初始阶段
        /// </summary>
        [EnumMember]
        None = 1,
        /// <summary>
        ///自动激活
        /// </summary>
        [EnumMember]
        AutoActivate,

        /// <summary>
        /// 手动激活
        /// </summary>
        [EnumMember]
        ManualActivate,
        
        /// <summary>
        /// 试用失败
        /// </summary>
        [EnumMember]
        TrailFailed,
    }
}
