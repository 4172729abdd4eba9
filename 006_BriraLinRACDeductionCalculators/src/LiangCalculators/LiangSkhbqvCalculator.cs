/*
 * Deducts components by their projected plane area rather than their developed area. It takes the
 * current member's side developed area, subtracts the sum of each component's ProjPlaneArea, and
 * passes that one value to SetDeductValue and SetInterResultList.
 */
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.GeometryInterface;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 墙孔洞扣减计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKHBQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSkhbqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region 重写方法
        /// <summary>
        /// 模板扣减方式是按投影面积的
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //获取扣减的构配件
            this.Components = GetDeductComponents(i);

            // With a null list nothing is set, while an empty list leaves the full area. For
            // example, 20 minus projections of 2 and 1 gives 17, and nothing here keeps a larger
            // total from producing a value below zero.
            if (this.Components != null)
            {
                //获取扣减后构件的各面展开面积
                double area = GetSideDevelopedArea(i.ModelInstance)
                    - this.Components.Sum(c => c.ProjPlaneArea);

                //设置扣减扣减值
                SetDeductValue(i, o, area);

                //设置中间结果列表
                SetInterResultList(i, o, area);
            }
        }
        #endregion
    }
}
