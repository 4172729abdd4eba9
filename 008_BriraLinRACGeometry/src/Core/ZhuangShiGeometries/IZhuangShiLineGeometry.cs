/*
 * Describes a decorative line's geometry: its split analysis parts, its side faces, a side-judging
 * solid built at a chosen offset, and the parts linked to each instance that deducts from the
 * line.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.ZhuangShiGeometries
{
    /// <summary>
    /// 装饰线条构件几何信息
    /// </summary>
    public interface IZhuangShiLineGeometry : IBaseGeometry
    {
        /// <summary>
        /// 装饰线条的拆分段
        /// </summary>
        IList<ZhuangShiAnalysisPart> ZhuangShiAnalysisParts { get; }

        /// <summary>
        /// 装饰线条侧面
        /// </summary>
        IList<IFace> SideFaces { get; }

        /// <summary>
        /// 侧面判断用实体
        /// </summary>
        /// <param name="offset">偏移距离</param>
        /// <param name="isNearRange"></param>
        /// <returns></returns>
        ISolid GetSideJudgSolid(double offset, bool isNearRange = false);

        /// <summary>
        /// Links analysis parts to the model instances that deduct from them.
        /// </summary>
        IList<AnalysisPartWithDeductionInstance> AnalysisPartWithDeductionInstances { get; }

        /// <summary>
        /// Gives the analysis parts linked to the given deducting instance.
        /// </summary>
        IList<ZhuangShiAnalysisPart> GetAnalysisPartByDeductionInstance(ModelInstance deductionInstance);
    }
}
