/*
 * Describes a pipe as an MEP curve that also exposes its flow state, whether it is a placeholder,
 * and a pipe type that can be read and replaced.
 */
using ARDB = Autodesk.Revit.DB;
using ARPL = Autodesk.Revit.DB.Plumbing;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
    /// <summary>
    /// Interface for Autodesk.Revit.DB.Plumbing.Pipe
    /// </summary>
    public interface IPipe : IMEPCurve
    {
        PipeFlowState FlowState { get; }
        bool IsPlaceholder { get; }
        IPipeType PipeType { get; set; }
    }
}
