/*
 * Describes a cursor over fluid temperatures that offers explicit GetCurrent and IsDone calls
 * alongside the standard enumerator members.
 */
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
    /// <summary>
    /// Interface for Autodesk.Revit.DB.Plumbing.FluidTemperatureSetIterator
    /// </summary>
    public interface IFluidTemperatureSetIterator : IEnumerator<IFluidTemperature>
    {
        IFluidTemperature GetCurrent();
        bool IsDone();
    }
}
