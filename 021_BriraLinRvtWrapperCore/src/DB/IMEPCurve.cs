/*
 * A linear MEP element with connectors, size measures and its system, plus a reference level and
 * level offset that can both be set.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMEPCurve : IHostObject, IElement, IDisposable
	{
		IConnectorManager ConnectorManager { get; }
		double Diameter { get; }
		double Height { get; }
		double LevelOffset { get; set; }
		IMEPSystem MEPSystem { get; }
		ILevel ReferenceLevel { get; set; }
		double Width { get; }
	}
}
