using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Core.Common.Utils
{
    /// <summary>
    /// The intersecting components' volumes (相交构件体积) the geometry keeps between calculations.
    /// </summary>
    public class CalculateIntersect
    {
        /// <summary>
        /// Drops the solids kept for intersection, so the next calculation works them out anew.
        /// </summary>
        public void ClearIntersectVolume()
        {
            var geometryManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
            if (geometryManager != null && geometryManager.SolidsForIntersection != null)
            {
                geometryManager.SolidsForIntersection.Clear();
            }
        }
    }
}
