/*
 * Wire contract plus two enums; PowerFactorStateType is also used by IElectricalSystem. The wire's
 * three conductor counts and its wiring type are all settable.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Electrical {

	public enum PowerFactorStateType {
		Leading = 0,
		Lagging = 1,
	}

	public enum WiringType {
		Arc = 0,
		Chamfer = 1,
	}

	public interface IWire : IHostObject, IElement {
		IConnectorManager ConnectorManager {
			get; }
		int GroundConductorNum {
			get;
			set; }
		int HotConductorNum {
			get;
			set; }
		int NeutralConductorNum {
			get;
			set; }
		WiringType WiringType {
			get;
			set; }
	}
}
