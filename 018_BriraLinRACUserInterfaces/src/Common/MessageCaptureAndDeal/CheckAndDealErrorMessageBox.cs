/*
 * Polls once a second for dialog windows with known titles and, when one carries a
 * cannot-open-model message, passes the text to the error handler, clicks the dialog's OK button
 * and shows a notice. The timer wrapper calls CheckMessageBoxTimer on each tick. Start must run
 * first, because it creates the ErrorInformation that every tick uses, and Dispose ends the
 * polling. The MEF NonShared policy gives each importer its own instance and its own timer.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Security.Policy;
using System.Timers;
using System.Windows.Interop;
using BriraLin.RAC.Common.ErrorMessageCaptureAndDeal;


namespace BriraLin.RAC.UserInterfaces.Common.MessageCaptureAndDeal
{
    [Export(typeof(ICheckAndDealMessageWithTimer))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CheckAndDealErrorMessageBox : ICheckAndDealMessageWithTimer, IDisposable
    {

        /// <summary>
        /// Built in the constructor with CheckMessageBoxTimer as its action, but it does not tick
        /// until Start enables it.
        /// </summary>
        readonly CreateAnTimerWithHandleFunction timerToCheckAndDealWindow;

        /// <summary>
        /// Win32 left-button-up message
        /// </summary>
        private const int WM_LBUTTONUP = 0x0202;

        /// <summary>
        /// 错误信息
        /// </summary>
        ErrorInformation errorInfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckAndDealErrorMessageBox()
        {
            this.timerToCheckAndDealWindow = new CreateAnTimerWithHandleFunction(this.CheckMessageBoxTimer);
        }

        /// <summary>
        /// 启动计时器
        /// </summary>
        public void Start()
        {
            // errorInfo is assigned before the timer is enabled, so the first tick never sees a
            // null errorInfo; each Start replaces it with a fresh one.
            this.errorInfo = new ErrorInformation();
            this.timerToCheckAndDealWindow.Start();
        }

        /// <summary>
        /// 计时器计时方法
        /// </summary>
        /// <param name="o"></param>
        void CheckMessageBoxTimer(Object o)
        {
            // errorInfo.Start and Stop bracket the three title checks of each tick. The titles are
            // checked in turn, each on its own, so more than one dialog can be handled in a single
            // tick.
            this.errorInfo.Start();

            CheckWindowPresence(MsgStaticString.IfObjectHasEditedByAnother);
            CheckWindowPresence(MsgStaticString.RevitDialogChinese);
            CheckWindowPresence(MsgStaticString.RevitDialogEnglish);

            this.errorInfo.Stop();

        }

        /// <summary>
        /// 主方法
        /// </summary>
        /// <param name="windowName"></param>
        private void CheckWindowPresence(string windowName) 
        {
            // A zero handle means no window with that exact title is open, so that title is
            // skipped for this tick.
            IntPtr ptr = WindowsFunc.FindWindowHwndByTitle(null, windowName);

            if (ptr.ToInt32() == 0) return;

            string capturedMessage = WindowsFunc.GetDialogMessage(ptr);

            // Only dialogs whose text contains the cannot-open-model string are handled; any other
            // dialog with a matching title is left open.
            if (capturedMessage.Contains(StaticString.CanNotOpenModelFilePath))
            {

                ErrorMessageDeal.Instance.Receive(capturedMessage);
                
                // Finds the dialog's OK button by its caption and sends it a mouse-down and a
                // mouse-up message to close the dialog.
                var result = ButtonHandle.SendMessage(ButtonHandle.FindWindowEx(ptr, IntPtr.Zero, null, MsgStaticString.OkButton), ConstantClass.WM_LBUTTONDOWN, (IntPtr)ConstantClass.WM_LBUTTONDOWN, IntPtr.Zero);
                result = ButtonHandle.SendMessage(ButtonHandle.FindWindowEx(ptr, IntPtr.Zero, null, MsgStaticString.OkButton), WM_LBUTTONUP, IntPtr.Zero, IntPtr.Zero);

                // The notice is shown only after the OK clicks have been sent to the dialog.
                WindowsFunc.ShowErrorNotice();        

            }
        }

        /// <summary>
        /// 关闭计时器
        /// </summary>
        public void Dispose()
        {
            // Disposing the wrapper disables and releases its timer, so no further ticks are
            // scheduled.
            this.timerToCheckAndDealWindow.Dispose();
        }
    }
}
