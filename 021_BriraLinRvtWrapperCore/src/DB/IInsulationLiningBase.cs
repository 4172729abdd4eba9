/*
 * Insulation or lining on an MEP curve, with its host element id and a settable thickness.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IInsulationLiningBase : IMEPCurve, IHostObject, IElement, IDisposable
	{
		IElementId HostElementId { get; }
		double Thickness { get; set; }
	}
}
