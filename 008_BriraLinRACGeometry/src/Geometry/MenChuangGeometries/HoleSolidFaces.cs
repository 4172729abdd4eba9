/*
 * Holds the two face lists produced when a hole in a host is analysed: the side faces and the
 * hole-edge faces. Both lists start empty in the constructor and can only be replaced inside the
 * class, so callers fill them in place.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    /// <summary>
    /// 开洞实体面
    /// 
    /// </summary>
    public class HoleSolidFaces
    {
        private IList<IFace> sideFaces;
        private IList<IFace> holeFaces;

        public HoleSolidFaces()
        {
            SideFaces = new List<IFace>();
            HoleFaces = new List<IFace>();
        }

        /// <summary>
        /// 侧边面的集合
        /// </summary>
        public IList<IFace> SideFaces
        {
            get { return sideFaces; }
            private set { sideFaces = value; }
        }

        /// <summary>
        /// 洞边面的集合
        /// </summary>
        public IList<IFace> HoleFaces
        {
            get { return holeFaces; }
            private set { holeFaces = value; }
        }
    }
}
