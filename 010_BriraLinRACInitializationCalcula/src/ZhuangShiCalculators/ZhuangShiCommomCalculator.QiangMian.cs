using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The wall-face (墙面) measures of the units calculated (internal units).
    /// </summary>
    public partial class ZhuangShiCommomCalculator
    {
        /// <summary>
        /// The combined volume of the units' solids.
        /// </summary>
        protected double GetVolumeOfWalls(IList<CalUnit> walls)
        {
            return walls.Where(w => w.Element != null)
                .Sum(w => BriraLin.RAC.Geometry.GeometryUtils.GetSolids(w.Element).Sum(s => s.Volume));
        }

        /// <summary>
        /// The share of the unit's box its solids fill; 0 without a box.
        /// </summary>
        protected double GetUsageFactor(CalUnit wall)
        {
            var cube = wall.Box.VolumeOfCube();
            return cube <= 0.0 ? 0.0 : GetVolumeOfWalls(new List<CalUnit> { wall }) / cube;
        }
    }
}
