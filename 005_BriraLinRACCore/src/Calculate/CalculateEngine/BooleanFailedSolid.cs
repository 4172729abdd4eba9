using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// A solid whose Boolean operation failed, and the volume a view showing it is clipped to.
    /// </summary>
    public class BooleanFailedSolid
    {
        public ISolid Volume { get; set; }

        public ISolid ClipVolume { get; set; }
    }

    /// <summary>
    /// A component with one of its failed solids, and whether a view shows it.
    /// </summary>
    public class WrapperMap
    {
        public ModelInstance ModelInstance { get; set; }

        public BooleanFailedSolid BooleanFailedSolid { get; set; }

        public bool IsVisible { get; set; }
    }
}
