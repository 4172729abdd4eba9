/*
 * Conduit type contract whose only addition is a read-only fitting flag.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Electrical {
	public interface IConduitType : IMEPCurveType, IHostObjAttributes, IElementType, IElement {
		bool IsWithFitting {
			get; }
	}
}
