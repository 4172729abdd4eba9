/*
 * Wraps a native pipe and exposes its flow state, placeholder flag and pipe type through wrapper
 * types, adding static factories and ID checks. Each static member converts the wrapper document,
 * element IDs and points to native form and calls the matching native Pipe method. The factories
 * then wrap the new element through Utils.Wrap.
 */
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
        /// <summary>
        /// Null when the wrapped object is not a native Pipe, so the members below rely on this
        /// wrapper having been built around one.
        /// </summary>
        internal new ARPL.Pipe NativePipe { get { return this.o as ARPL.Pipe; } }

        public PipeFlowState FlowState
        {
            // The cast works by number, so PipeFlowState must keep the underlying values of the
            // native enum.
            get { return (PipeFlowState)this.NativePipe.FlowState; }
        }

        public bool IsPlaceholder { get { return this.NativePipe.IsPlaceholder; } }

        public IPipeType PipeType
        {
            get
            {
                // A new PipeType wrapper is built on every read.
                return new DB.Plumbing.PipeType(this.NativePipe.PipeType);
            }
            // Only the concrete PipeType wrapper is accepted, because any other IPipeType
            // implementation makes this cast throw.
            set { this.NativePipe.PipeType = ((DB.Plumbing.PipeType)value).NativePipeType; }
        }

        public static IPipe Create(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId systemTypeId, BriraLin.RvtWrapper.Core.DB.IElementId pipeTypeId, BriraLin.RvtWrapper.Core.DB.IElementId levelId, BriraLin.RvtWrapper.Core.DB.XYZ startPoint, BriraLin.RvtWrapper.Core.DB.XYZ endPoint) =>
            Utils.Wrap<IPipe>(ARPL.Pipe.Create(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId(), pipeTypeId.ToRvtDb_ElementId(), levelId.ToRvtDb_ElementId(), startPoint.ToRevitXYZ(), endPoint.ToRevitXYZ()));

        public static IPipe CreatePlaceholder(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId systemTypeId, BriraLin.RvtWrapper.Core.DB.IElementId pipeTypeId, BriraLin.RvtWrapper.Core.DB.IElementId levelId, BriraLin.RvtWrapper.Core.DB.XYZ startPoint, BriraLin.RvtWrapper.Core.DB.XYZ endPoint) =>
            Utils.Wrap<IPipe>(ARPL.Pipe.CreatePlaceholder(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId(), pipeTypeId.ToRvtDb_ElementId(), levelId.ToRvtDb_ElementId(), startPoint.ToRevitXYZ(), endPoint.ToRevitXYZ()));

        /// <summary>
        /// These checks take the same document and IDs as Create, so they can vet the level, pipe
        /// type and system type IDs before a pipe is created.
        /// </summary>
        public static bool IsLevelId(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId levelId) => ARPL.Pipe.IsLevelId(document.ToRvtDb_Document(), levelId.ToRvtDb_ElementId());

        public static bool IsPipeTypeId(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId pipeTypeId) => ARPL.Pipe.IsPipeTypeId(document.ToRvtDb_Document(), pipeTypeId.ToRvtDb_ElementId());

        public static bool IsPipingSystemTypeId(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId systemTypeId) => ARPL.Pipe.IsPipingSystemTypeId(document.ToRvtDb_Document(), systemTypeId.ToRvtDb_ElementId());
    }
}
