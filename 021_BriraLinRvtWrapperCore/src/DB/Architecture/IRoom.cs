using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {
    /// <summary>
    /// Closed shell geometry of the room, exposed only for reading.
    /// </summary>
    public interface IRoom : ISpatialElement {
        IGeometryElement ClosedShell {
            get;
        }
    }
}
