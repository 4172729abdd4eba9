/*
 * Adapts a ComponentBaseCreationCommand to the IProgressable interface. DoWork runs the command's
 * LayoutWithProgressBar with an updater that converts progress counts into a percentage and raises
 * ProgressChangedEvent. Cancel and IsCanceled forward to the command's cancellation members.
 */
using System;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    public class ComponentCreatorProgressable<T> : IProgressable where T : new()
    {
        public event EventHandler<System.ComponentModel.ProgressChangedEventArgs> ProgressChangedEvent;



        public ComponentCreatorProgressable(ComponentBaseCreationCommand<T> component)
        {
            _component = component;
        }

        ComponentBaseCreationCommand<T> _component;
        public Action WorkCompleted
        {
            // Each read returns a new no-op delegate, so completion needs no extra handling here.
            get { return () => { }; }
        }
        public void Cancel()
        {
            _component.RaiseIsCancelled();
        }

        public bool IsCanceled
        {
            get { return _component.IsCancelled; }
        }

        public void DoWork()
        {
            _component.LayoutWithProgressBar(_updater);
        }

        private void _updater(int minimum, int maximum, string message)
        {
            // Converts a count pair into a whole percentage; for example, 38 of 76 gives (int)50.0
            // = 50, and the fraction is truncated, not rounded.
            int progress = (int)(100.0 * minimum / maximum);
            // The handler is copied into a local so a concurrent unsubscribe between the null
            // check and the invocation cannot cause a null call.
            var handler = ProgressChangedEvent;
            if (handler != null)
                handler(this, new System.ComponentModel.ProgressChangedEventArgs(progress, message));
        }
    }
}
