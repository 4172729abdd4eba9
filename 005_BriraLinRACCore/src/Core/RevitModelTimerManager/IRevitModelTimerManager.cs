/*
 * Declares closing a timer and replacing both its interval and its System.Timers Elapsed handler.
 */
using System.Timers;

namespace BriraLin.RAC.Core.Core.RevitModelTimerManager
{
    public interface IRevitModelTimerManager
    {
        //关闭定时器事件
        void TimerClose();

        //重置定时器时间间隔
        void ReSetTimerInterval(double newTimerInterval);

        //重置定时器小事件
        void ReSetTimerElapsed(ElapsedEventHandler method);
    }
}
