/*
 * Declares a timer tied to one Revit model. Its interval and its System.Timers Elapsed handler can
 * be replaced, and the timer can be stopped or closed.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using System.Timers;

namespace BriraLin.RAC.Core.Core.RevitModelTimerManager
{
    public interface IRevitModelTimer
    {
        void ReSetTimerInterval( double newTimerInterval );  //重置定时器时间间隔
        void ReSetTimerElapsed( ElapsedEventHandler method );//重置定时器小事件
        void StopTimer();                                    //停止定时器事件
        void CloseTimer();                                   //关闭定时器事件
        IRevitModel RevitModel { get; }
    }
}
