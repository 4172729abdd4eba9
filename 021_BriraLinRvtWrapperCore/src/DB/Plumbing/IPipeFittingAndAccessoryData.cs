/*
 * Read-only data of a pipe fitting or accessory: behavior and part type, fluid density and
 * viscosity, origin, system classification and server GUID. It also gives access to its connector
 * data list, an extensible storage entity and the owning family instance id.
 */
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {

	public interface IPipeFittingAndAccessoryData : IDisposable
	{
		int BehaviorType {
			get; }
		/// <summary>Fluid Density value</summary>
		double FluidDensity {
			get; }
		/// <summary>Fluid Viscosity value</summary>
		double FluidViscosity {
			get; }
		bool IsValidObject {
			get; }
		XYZ Origin {
			get; }
		PartType PartType {
			get; }
		System.Guid ServerGUID {
			get; }
		MEPSystemClassification SystemClassification {
			get; }
		IList<IPipeFittingAndAccessoryConnectorData> GetAllConnectorData();
		IEntity GetEntity();
		IElementId GetFamilyInstanceId();
	}
}
