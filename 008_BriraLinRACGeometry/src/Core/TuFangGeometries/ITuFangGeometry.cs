using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.TuFangGeometries
{
    /// <summary>
    /// 土方构件几何信息
    /// </summary>
    public interface ITuFangGeometry : IBaseGeometry
    {
        /// <summary>
        /// 台阶
        /// </summary>
        IList<ISolid> Steps { get; }

        /// <summary>
        /// 土方计算实体
        /// </summary>
        /// <param name="isSingle">是否排除后方所叠加构件对其的切割</param>
        ISolid GetCalculationSolid(bool isSingle);

        /// <summary>
        /// 土方放坡实体
        /// </summary>
        /// <param name="isSingle">是否排除后方所叠加构件对其的切割</param>
        ISolid GetFangPoSolid(bool isSingle);

        /// <summary>
        /// 土方工作面实体
        /// </summary>
        /// <param name="isSingle">是否排除后方所叠加构件对其的切割</param>
        ISolid GetWorkFaceSolid(bool isSingle);
        /// <summary>
        /// 条基坑槽土方工作面计算实体
        /// </summary>
        /// <param name="isSingle">是否排除后方所叠加构件对其的切割</param>
        ISolid GetTiaoJiKengCaoDedWorkFaceCalculationSolid(bool isSingle);
        /// <summary>
        /// 条基坑槽土方工作面中心实体
        /// </summary>
        /// <param name="isSingle">是否排除后方所叠加构件对其的切割</param>
        ISolid GetTiaoJiKengCaoDedWorkFaceCenterSolid(bool isSingle);
    }
}
