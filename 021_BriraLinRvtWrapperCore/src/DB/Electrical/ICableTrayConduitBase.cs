/*
 * Base contract that ICableTray extends, adding a run id and a fitting check.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Electrical {
	public interface ICableTrayConduitBase : IMEPCurve, IHostObject, IElement {
		IElementId RunId {
			get; }
		bool IsWithFitting();
	}
}
