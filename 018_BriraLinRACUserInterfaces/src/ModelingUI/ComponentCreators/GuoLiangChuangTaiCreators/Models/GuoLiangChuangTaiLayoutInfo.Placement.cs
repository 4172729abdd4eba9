using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models
{
    /// <summary>
    /// Where a lintel or sill goes: the wall and the opening it serves, the beam type it is made as,
    /// the middle of the opening at its height, half its length along the wall, and the element
    /// made for it.
    /// </summary>
    public partial struct GuoLiangChuangTaiLayoutInfo
    {
        public IWall Wall { get; set; }

        public BriraLin.RAC.Core.DB.Component.Instances.ModelInstance Opening { get; set; }

        public IFamilySymbol SelectComponent { get; set; }

        public XYZ IntersectPoint { get; set; }

        /// <summary>
        /// Half the component along the wall (model units), from its middle to its end.
        /// </summary>
        public XYZ EndWidth { get; set; }

        /// <summary>
        /// The id of the element made for the layout (-1 before it is made).
        /// </summary>
        public int BlockId { get; set; }
    }
}
