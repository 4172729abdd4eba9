using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {
    /// <summary>
    /// Closed shell geometry of the room, exposed only for reading.
    /// </summary>
    public interface IRoom : ISpatialElement {
        IGeometryElement ClosedShell {
            get;
        }

        /// <summary>The level the room is placed on.</summary>
        ILevel Level { get; }

        /// <summary>The curves of the room's boundary, its loops one after the other.</summary>
        System.Collections.Generic.IList<ICurve> BoundaryLines { get; }
    }
}
