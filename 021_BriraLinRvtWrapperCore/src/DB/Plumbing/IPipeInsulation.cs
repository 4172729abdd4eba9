/*
 * Pipe insulation: an insulation-lining MEP curve with no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing
{
	public interface IPipeInsulation : IInsulationLiningBase, IMEPCurve, IHostObject, IElement, IDisposable
	{
	}
}
