using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries
{
    /// <summary>
    /// A member of a stair (a landing or a piece of one) as the landing analysis takes it: its solid.
    /// </summary>
    public class StairsMemberInfo
    {
        public StairsMemberInfo(ISolid solid)
        {
            Solid = solid;
        }

        public ISolid Solid { get; private set; }
    }
}
