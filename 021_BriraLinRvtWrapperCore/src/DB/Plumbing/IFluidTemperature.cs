using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {
	/// <summary>
	/// The temperature, viscosity and density of a fluid element can be accessible trough this class.
	/// </summary>
	public interface IFluidTemperature : IDisposable
	{
		/// <summary>
		/// Density, temperature and viscosity are settable together on one entry.
		/// </summary>
		double Density {
			get;
			set; }
		bool IsValidObject {
			get; }
		double Temperature {
			get;
			set; }
		double Viscosity {
			get;
			set; }
	}
}
