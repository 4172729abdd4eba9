/*
 * Pipe contract with flow-state and loss-method enums. The pipe type is settable, while the flow
 * state and placeholder flag are read-only.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{

    /// <summary>
    /// MultiValues is -1, so default(PipeFlowState) is LaminarState, not MultiValues.
    /// </summary>
    public enum PipeFlowState {
        MultiValues = -1,
        LaminarState = 0,
        TransitionState = 1,
        TurbulentState = 2,
    }

    public enum PipeLossMethodType {
        NotDefined = 0,
        Table = 1,
        SpecificLoss = 4,
        Coefficient = 6,
    }

    public interface IPipe : IMEPCurve, IHostObject, IElement {
		PipeFlowState FlowState {
			get; }
		bool IsPlaceholder {
			get; }
		IPipeType PipeType {
			get;
			set; }
	}
}
