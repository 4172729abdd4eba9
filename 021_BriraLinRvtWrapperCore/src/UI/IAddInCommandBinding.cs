/*
 * Binds add-in handlers to one command id through three events, each with its own argument type.
 */
using System;

namespace BriraLin.RvtWrapper.Core.UI {
    public interface IAddInCommandBinding {
        IRevitCommandId RevitCommandId {
            get;
        }

        event EventHandler<CanExecuteEventArgs> CanExecute;

        event EventHandler<ExecutedEventArgs> Executed;

        event EventHandler<BeforeExecutedEventArgs> BeforeExecuted;
    }
}
