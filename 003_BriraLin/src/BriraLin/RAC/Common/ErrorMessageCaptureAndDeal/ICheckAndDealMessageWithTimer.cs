/*
 * Declares a disposable message checker whose timed checking callers begin with Start.
 */
using System;

namespace BriraLin.RAC.Common.ErrorMessageCaptureAndDeal {
    /// <summary>
    /// 根据时间定时检查和处理消息（重复的消息只保留最后一条）
    /// </summary>
    public interface ICheckAndDealMessageWithTimer : IDisposable {
        void Start();
    }
}
