using System;


namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd
{
    /// <summary>
    /// 清单章节
    /// </summary>
    public class ChapterQd:ChapterBase
    {
        /// <summary>
        /// 工作模式
        /// </summary>
        public override Enum.Mode Mode { get { return Enum.Mode.Qd; } }

        /// <summary>
        /// 统一编号
        /// </summary>
        public string CommonNumber { get; set; }
    }
}
