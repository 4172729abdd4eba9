using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {
    /// <summary>
    /// A object to get all the temperature sets which is used by Fluid System.
    /// </summary>
    public interface IFluidType : IElementType, IElement, IEnumerable<IFluidTemperature>
    {
		/// <summary>
		/// Temperatures are looked up and removed by their double value.
		/// </summary>
		void AddTemperature(IFluidTemperature target);
		void ClearAllTemperatures();
		IFluidTemperatureSetIterator GetFluidTemperatureSetIterator();
		IFluidTemperature GetTemperature(double target);
		void RemoveTemperature(double target);
    }
}
