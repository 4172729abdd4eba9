using Rvt = Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RvtWrapper.UI
{
    /// <summary>
    /// The handlers the binding hangs on the host's command events: each turns the host's
    /// arguments into the wrapper's, calls the subscriber and hands back what it decided.
    /// </summary>
    public partial class AddInCommandBinding
    {
        private void _handleCanExecute(object sender, Rvt.Events.CanExecuteEventArgs e)
        {
            var args = new CanExecuteEventArgs(Utils.Wrap<IDocument>(e.ActiveDocument), new RevitCommandId(e.CommandId)) { CanExecute = e.CanExecute };
            _canExecuteHandler?.Invoke(this, args);
            e.CanExecute = args.CanExecute;
        }

        private void _handleExecuted(object sender, Rvt.Events.ExecutedEventArgs e)
        {
            _executedHandler?.Invoke(this, new ExecutedEventArgs(Utils.Wrap<IDocument>(e.ActiveDocument), new RevitCommandId(e.CommandId)));
        }

        private void _handleBeforeExecuted(object sender, Rvt.Events.BeforeExecutedEventArgs e)
        {
            var args = new BeforeExecutedEventArgs(Utils.Wrap<IDocument>(e.ActiveDocument), new RevitCommandId(e.CommandId));
            _beforeExecutedHandler?.Invoke(this, args);
            if (args.IsCancelled())
            {
                e.Cancel = true;
            }
        }
    }
}
