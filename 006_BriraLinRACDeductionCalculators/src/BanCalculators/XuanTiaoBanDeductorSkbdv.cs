/*
 * Exports, under the key SKBDV for QT components, a calculator that overrides the deduction step
 * itself. It sums the intersection areas of the source with each candidate whose bounding box
 * overlaps the source's. It then subtracts the thickness of the first chained tile component and
 * scales the result by 1/(1 − coefficient). Finally it rounds the value and adds it to the
 * caller's InterResult.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 内孔表面积 - 地板饰面引住
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QT, "SKBDV")]
    public class XuanTiaoBanDeductorSkbdv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 均与地板重合 第二扣减图元实际上是地板上表面
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            double area = 0.0;
            #region 得到梁包围盒
            XYZ minPoint; XYZ maxPoint;
            i.SourceComponent.GetBoundingBox(out minPoint, out maxPoint).AssertTrue();
            #endregion
            #region 得到扣减图元集合
            var dels = base.GetDeductComponents(i);
            //对扣减图元降序排序
            dels = (from n in dels orderby n.Parameter<double>(ITHeight1.PropertyCategory.Height1.Name) descending select n).ToList();
            foreach (var d in dels)
            {
                XYZ minPoint2; XYZ maxPoint2;
                #region  若该扣减图元与梁无重合区域，则直接跳过
                d.GetBoundingBox(out minPoint2, out maxPoint2).AssertTrue();
                if (!GeomUtil.IsBoundingBoxIntersectOP(minPoint, maxPoint, minPoint2, maxPoint2)) continue;
                #endregion
                #region 扣减
                //1： 扣减图元与梁构件重合 2： 扣减图元包含且大于梁构件 3：扣减图元大于梁构件面积
                int k = d.Parameter<double>(ITHeight1.PropertyCategory.Height1.Name) > i.SourceComponent.Parameter<double>(ITHeight1.PropertyCategory.Height1.Name) ? 3 :
                    (minPoint.X == minPoint2.X && maxPoint.X == maxPoint2.X && minPoint.Y == minPoint2.Y && maxPoint.Y == maxPoint2.Y ? 1 : 2);
                // k is 3 when the candidate's Height1 exceeds the source's. Otherwise k is 1 when
                // the X and Y extents match exactly, with Z ignored, and 2 in any other case.
                // Example: for a source with X 0..3 and Y 0..2, a candidate with the same extents
                // gives NBW, while one with X 0..4 gives SBW, as does any k of 2 or 3.
                var dedList = new List<ModelInstance>() { d };
                // A fresh InterResult is made for each candidate, so each candidate's area is read
                // on its own before being summed.
                var result = new InterResult();
                //与筒相交的扣减
                new IntersectTiaoCalculator().DedcutCompoent(i.SourceComponent, dedList, result,
                    new TQBWDeductParam(k == 1 ? BaseTiaoCalculator.BWCalculateType.NBW : BaseTiaoCalculator.BWCalculateType.SBW, BWCalculateTypeParam.Get()));
                area += result.Area;
                #endregion
            }
            #endregion
            #region 扣减砖层引住面积
            // First throws if the source has no such chain.
            var tbc = i.SourceComponent.GetChains<IDependencyComponent>(new CadaSkbdtglv()).First() as Core.DB.Component.Instances.ModelInstance;
            tbc.AssertNotNull();
            area -= tbc.Parameter<double>(GTTile.PropertyCategory.Thickness.Name);
            #endregion
            // Example: a summed area of 2.0 with coefficient 0.2 becomes 2.0 / 0.8 = 2.5 before
            // rounding.
            area = GlobalCoefficient.Instance.RoundOff(1.0 / (1.0 - i.SourceComponent.Parameter<double>(QTExtDecoration.PropertyCatogory.Coefficient.Name)) * area);
            #region 计入中间结果
            // This adds to the result rather than replacing it, so earlier contributions to o are
            // kept.
            o.Area += area;
            #endregion
        }
    }
}
