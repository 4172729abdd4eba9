/*
 * Work that reports through ProgressChangedEvent, is started by DoWork, can be stopped by Cancel
 * and checked through IsCanceled. It also exposes WorkCompleted as an action.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    public interface IProgressable
    {
        event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;

        Action WorkCompleted { get; }

        void Cancel();

        bool IsCanceled { get; }

        void DoWork();
    }
}
