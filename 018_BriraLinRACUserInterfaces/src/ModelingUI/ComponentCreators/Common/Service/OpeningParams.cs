using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// The opening of a component as the creators read it (ModelInstanceWithOpeningInfo): its
    /// outline on the host, its width along the host, its depth through it (model units) and how
    /// far a layout keeps off it (DepthOffset, mm). The core's copy of this name (corner points, with
    /// OpeningUtils) is another shape and stays out of the core's build.
    /// </summary>
    public class OpeningParams
    {
        public IList<XYZ> Path { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        public double DepthOffset { get; set; }
    }
}
