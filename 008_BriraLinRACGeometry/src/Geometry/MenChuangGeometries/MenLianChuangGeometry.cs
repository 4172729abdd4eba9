using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    /// <summary>
    /// 门连窗几何
    /// 
    /// </summary>
    public class MenLianChuangGeometry : MenChuangGeometry, IMenLianChuangGeometry
    {
    }
}
