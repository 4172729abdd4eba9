using System;
using Rvt = Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RvtWrapper.UI
{
    public partial class AddInCommandBinding : IAddInCommandBinding
    {
        /// <summary>
        /// Each field keeps the subscriber given to the matching event. The host event calls the
        /// private forwarding method, which relays to this field.
        /// </summary>
        private EventHandler<CanExecuteEventArgs> _canExecuteHandler;
        private EventHandler<ExecutedEventArgs> _executedHandler;
        private EventHandler<BeforeExecutedEventArgs> _beforeExecutedHandler;

        internal Rvt.AddInCommandBinding RevitAddInCommandBinding { get; private set; }

        internal AddInCommandBinding(Rvt.AddInCommandBinding addInCommandBinding) { RevitAddInCommandBinding = addInCommandBinding; }
        /// <summary>
        /// A new wrapper is built on every read, so two reads give distinct objects.
        /// </summary>
        public IRevitCommandId RevitCommandId { get { return new RevitCommandId(RevitAddInCommandBinding.RevitCommandId); } }

        public event EventHandler<CanExecuteEventArgs> CanExecute
        {
            add
            {
                // The field is reassigned on every add, so only the most recent subscriber is
                // kept.
                _canExecuteHandler = value;
                RevitAddInCommandBinding.CanExecute += _handleCanExecute;
            }
            remove
            {
                _canExecuteHandler = value;
                RevitAddInCommandBinding.CanExecute -= _handleCanExecute;
            }
        }

        public event EventHandler<ExecutedEventArgs> Executed
        {
            add
            {
                _executedHandler = value;
                RevitAddInCommandBinding.Executed += _handleExecuted;
            }
            remove
            {
                _executedHandler = value;
                RevitAddInCommandBinding.Executed -= _handleExecuted;
            }
        }

        public event EventHandler<BeforeExecutedEventArgs> BeforeExecuted
        {
            add
            {
                _beforeExecutedHandler = value;
                RevitAddInCommandBinding.BeforeExecuted += _handleBeforeExecuted;
            }
            remove
            {
                _beforeExecutedHandler = value;
                RevitAddInCommandBinding.BeforeExecuted -= _handleBeforeExecuted;
            }
        }

    }
}
