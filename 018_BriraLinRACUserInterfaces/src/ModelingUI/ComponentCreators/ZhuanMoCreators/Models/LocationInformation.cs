using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.Models
{
    /// <summary>
    /// 位置信息
    /// </summary>
    public class LocationInformation
    {
        /// <summary>
        /// 位置曲线
        /// </summary>
        public ICurve LocationCurve { get; set; }
        /// <summary>
        /// 位置面
        /// </summary>
        public IFace LocationFace { get; set; }
    }
}
