/*
 * Wraps a host add-in command binding and re-exposes its CanExecute, Executed and BeforeExecuted
 * events with wrapper argument types. Each public event keeps its subscribers in its own private
 * field and attaches one forwarding method to the matching host event, which relays to that field.
 * The forwarder is detached again once the field is empty. Instances are built internally around
 * an existing host binding.
 */
using System;
using Rvt = Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RvtWrapper.UI
{
    public partial class AddInCommandBinding : IAddInCommandBinding
    {
        /// <summary>
        /// Each field keeps the subscribers given to the matching event. The host event calls the
        /// private forwarding method, which relays to this field.
        /// </summary>
        private EventHandler<CanExecuteEventArgs> _canExecuteHandler;
        private EventHandler<ExecutedEventArgs> _executedHandler;
        private EventHandler<BeforeExecutedEventArgs> _beforeExecutedHandler;

        /// <summary>
        /// The host binding that every event accessor and the command id read from; it is set only
        /// by the constructor.
        /// </summary>
        internal Rvt.AddInCommandBinding RevitAddInCommandBinding { get; private set; }

        internal AddInCommandBinding(Rvt.AddInCommandBinding addInCommandBinding) { RevitAddInCommandBinding = addInCommandBinding; }
        /// <summary>
        /// A new wrapper is built on every read, so two reads give two distinct objects around the
        /// same host id.
        /// </summary>
        public IRevitCommandId RevitCommandId { get { return new RevitCommandId(RevitAddInCommandBinding.RevitCommandId); } }

        public event EventHandler<CanExecuteEventArgs> CanExecute
        {
            add
            {
                // Subscribers are combined in the field, and the host forwarder is attached
                // only once.
                _canExecuteHandler += value;
                // Removing before adding stops a second subscriber from attaching the forwarder
                // twice, which would relay each host call twice.
                RevitAddInCommandBinding.CanExecute -= _handleCanExecute;
                RevitAddInCommandBinding.CanExecute += _handleCanExecute;
            }
            remove
            {
                _canExecuteHandler -= value;
                // A null field means the last subscriber has left, so the forwarder is detached;
                // while any subscriber remains it stays attached.
                if (_canExecuteHandler == null)
                    RevitAddInCommandBinding.CanExecute -= _handleCanExecute;
            }
        }

        public event EventHandler<ExecutedEventArgs> Executed
        {
            add
            {
                _executedHandler += value;
                // Same detach-then-attach order as CanExecute, for the same reason.
                RevitAddInCommandBinding.Executed -= _handleExecuted;
                RevitAddInCommandBinding.Executed += _handleExecuted;
            }
            remove
            {
                _executedHandler -= value;
                if (_executedHandler == null)
                    RevitAddInCommandBinding.Executed -= _handleExecuted;
            }
        }

        public event EventHandler<BeforeExecutedEventArgs> BeforeExecuted
        {
            add
            {
                _beforeExecutedHandler += value;
                // Same detach-then-attach order as CanExecute.
                RevitAddInCommandBinding.BeforeExecuted -= _handleBeforeExecuted;
                RevitAddInCommandBinding.BeforeExecuted += _handleBeforeExecuted;
            }
            remove
            {
                _beforeExecutedHandler -= value;
                if (_beforeExecutedHandler == null)
                    RevitAddInCommandBinding.BeforeExecuted -= _handleBeforeExecuted;
            }
        }

    }
}
