using ARDB = Autodesk.Revit.DB;
using ARPL = Autodesk.Revit.DB.Plumbing;

using BriraLin.RvtWrapper.Core.DB.Plumbing;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    /// <summary>
    /// Pipe wrapper
    /// </summary>
    [Mappings.WrapperMapping(typeof(ARPL.Pipe), typeof(IPipe), typeof(Pipe))]
    public class Pipe : MEPCurve, IPipe
    {
        internal new ARPL.Pipe NativePipe { get { return this.o as ARPL.Pipe; } }

        public PipeFlowState FlowState
        {
            // Relies on PipeFlowState using the same numeric values as the native enum; a value
            // missing from it passes through unnamed.
            get { return (PipeFlowState)this.NativePipe.FlowState; }
        }

        public bool IsPlaceholder { get { return this.NativePipe.IsPlaceholder; } }

        public IPipeType PipeType
        {
            get
            {
                // The getter builds a new wrapper on every read.
                ARDB.Plumbing.PipeType rr = this.NativePipe.PipeType;
                return new DB.Plumbing.PipeType(rr);
            }
            // Any other IPipeType implementation makes the cast throw before the native pipe
            // changes.
            set { this.NativePipe.PipeType = ((DB.Plumbing.PipeType)value).NativePipeType; }
        }
    }
}
