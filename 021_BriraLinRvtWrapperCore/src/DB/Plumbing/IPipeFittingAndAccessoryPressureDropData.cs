/*
 * Pressure drop data for a fitting or accessory. It links back to the fitting data and lists drop
 * items between connector pairs; SetDefaultEntity is its only mutator.
 */
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {

	public interface IPipeFittingAndAccessoryPressureDropData : IDisposable
	{
		int CalculationType {
			get; }
		bool IsValidObject {
			get; }
		IPipeFittingAndAccessoryData GetPipeFittingAndAccessoryData();
		IList<IPipeFittingAndAccessoryPressureDropItem> GetPresureDropItems();
		void SetDefaultEntity(IEntity entity);
	}
}
