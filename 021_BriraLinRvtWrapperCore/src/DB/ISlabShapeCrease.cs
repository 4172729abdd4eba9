/*
 * Declares a read-only crease of a shaped slab: its curve and its crease type.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISlabShapeCrease
    {
        #region
        SlabShapeCreaseType CreaseType { get; }
        ICurve Curve { get; }
        #endregion
    }
}
