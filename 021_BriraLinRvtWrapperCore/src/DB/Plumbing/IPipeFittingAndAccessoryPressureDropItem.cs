/*
 * One pressure drop item between a begin and an end connector index; only Coefficient can be set.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {

	public interface IPipeFittingAndAccessoryPressureDropItem : IDisposable
	{
		int BeginConnectorIndex {
			get; }
		double Coefficient {
			get;
			set; }
		int EndConnectorIndex {
			get; }
		bool IsValidObject {
			get; }
		double VelocityPressure {
			get; }
	}
}
