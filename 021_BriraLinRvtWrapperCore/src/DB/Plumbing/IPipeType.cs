/*
 * Pipe type contract adding a read-only schedule type, exposed as Class.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {
    public interface IPipeType : IMEPCurveType, IHostObjAttributes, IElementType, IElement {
        IPipeScheduleType Class {
            get;
        }
    }
}
