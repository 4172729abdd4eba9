/*
 * Wraps a System.Timers.Timer that calls a given action every 1000 ms until it is turned off.
 * Start enables it, while Dispose and Stop both disable it and release it. The action receives the
 * event's sender, which is the timer itself, and not the elapsed event args.
 */
using System;
using System.Threading;
using System.Timers;
using BriraLin.RAC.Common.ErrorMessageCaptureAndDeal;


namespace BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal
{
    /// <summary>
    /// 创建一个定时器
    /// 定时调用指定函数执行相应功能
    /// </summary>
    public class CreateAnTimerWithHandleFunction : ICheckAndDealMessageWithTimer, IDisposable
    {
        readonly System.Timers.Timer timerToCheckAndDealWindow;

        readonly Action<Object> handle;

        public CreateAnTimerWithHandleFunction(Action<Object> handle)
        {

            this.timerToCheckAndDealWindow = new System.Timers.Timer();
            // AutoReset makes the timer fire repeatedly; Elapsed is raised on a thread-pool
            // thread, so the action runs off the UI thread, and ticks can overlap if one takes
            // longer than a second.
            this.timerToCheckAndDealWindow.AutoReset = true;

            this.timerToCheckAndDealWindow.Interval = 1000;

            this.timerToCheckAndDealWindow.Elapsed += CheckMessageBoxTimer;

            this.handle = handle;
        }

        public void Start()
        {
            this.timerToCheckAndDealWindow.Enabled = true;
        }

        public void Dispose()
        {
            this.timerToCheckAndDealWindow.Enabled = false;
            this.timerToCheckAndDealWindow.Dispose();
        }

        public void Stop()
        {
            // Stop also disposes the timer, so the wrapper cannot be started again afterwards.
            this.timerToCheckAndDealWindow.Stop();
            Dispose();
        }

        void CheckMessageBoxTimer(Object o, ElapsedEventArgs args)
        {
            this.handle(o);
        }

    }
}
