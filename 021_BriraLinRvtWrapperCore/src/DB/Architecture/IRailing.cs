/*
 * Railing element whose railing type can be read but not reassigned.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {
	public interface IRailing : IElement {
		IRailingType RailingType {
			get; }
	}
}
