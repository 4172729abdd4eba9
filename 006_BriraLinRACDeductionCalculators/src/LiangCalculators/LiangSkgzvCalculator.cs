/*
 * Works out the remaining area of the current member as its side developed area minus each
 * deducted component's ThisSideDevelopedArea. The same value then goes to both SetDeductValue and
 * SetInterResultList, so the deduction and the intermediate results agree.
 */
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.GeometryInterface;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 钢柱扣减计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region 设置扣减值
        /// <summary>
        /// 设置扣减值
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //获取扣减的构件
            this.Components = GetDeductComponents(i);

            // Nothing is set when the list is null, but an empty list sums to 0 and leaves the
            // full area. For example, 12.5 minus 1.2 and 0.8 gives 10.5.
            if (this.Components != null)
            {
                //获取扣减后构件的各面展开面积
                double area = GetSideDevelopedArea(i.ModelInstance)
                    - this.Components.Sum(c => c.ThisSideDevelopedArea);

                //设置扣减值
                SetDeductValue(i, o, area);

                //设置中间结果列表
                SetInterResultList(i, o, area);
            }
        }
        #endregion
    }
}
