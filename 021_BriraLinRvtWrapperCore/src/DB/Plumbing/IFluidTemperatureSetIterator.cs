/*
 * Fluid temperature iterator offering the standard enumerator members alongside GetCurrent and
 * IsDone, plus an IsValidObject check.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {
	public interface IFluidTemperatureSetIterator : IDisposable,IEnumerator<IFluidTemperature>, IEnumerator
	{
		bool IsValidObject {
			get; }
		IFluidTemperature GetCurrent();
		bool IsDone();
	}
}
