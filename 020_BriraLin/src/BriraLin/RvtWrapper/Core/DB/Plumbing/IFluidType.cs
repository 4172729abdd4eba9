/*
 * Describes a fluid type element whose temperatures can be added, looked up by value, removed and
 * cleared, and walked either as a sequence or through a dedicated set iterator.
 */
using System.Collections.Generic;

using ARDB = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
    /// <summary>
    /// Interface for Autodesk.Revit.DB.Plumbing.FluidType
    /// </summary>
    public interface IFluidType : IElementType, IEnumerable<IFluidTemperature>
    {
        void AddTemperature(IFluidTemperature target);
        void ClearAllTemperatures();
        new IEnumerator<IFluidTemperature> GetEnumerator();
        IFluidTemperatureSetIterator GetFluidTemperatureSetIterator();
        IFluidTemperature GetTemperature(double target);
        void RemoveTemperature(double target);
    }
}
