using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    public partial class TiaoJiGeometry : LineComponentGeometry, ITiaoJiGeometry
    {
    }
}
