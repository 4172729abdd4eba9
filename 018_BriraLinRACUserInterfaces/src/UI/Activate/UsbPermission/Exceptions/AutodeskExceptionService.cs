using System;
using BriraLin.Framework;
using Common.FrameworkExtension.ExceptionExtensions;

namespace Common.Exceptions
{
    /// <summary>
    /// What a screen does with an exception its command caught: it is logged, and the user is shown
    /// its message.
    /// </summary>
    internal class AutodeskExceptionService
    {
        private static readonly AutodeskExceptionService instance = new AutodeskExceptionService();

        private AutodeskExceptionService()
        {
        }

        public static AutodeskExceptionService Instance
        {
            get { return instance; }
        }

        public ExceptionHandleResult Handle(Exception exception)
        {
            FrameworkSetting.Logger.Error(exception.Message, exception);
            return new ExceptionHandleResult(MessageboxOperate.ShowDialog, exception.Message);
        }
    }
}
