/*
 * Exports, under the key SKDQV for QT components, a calculator whose deduction candidates pass
 * through IsDeductible. Everything else is inherited.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 涂饰项中的的内孔表面积扣减(门窗侧立面)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QT, "SKDQV")]
    public class XuanTiaoBanDeductorSkdqv : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 得到扣减图元集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // An empty base list gives an empty list.
            var list = base.GetDeductComponents(i);//得到所有竖梃集合
            // Because IsDeductible returns true for every instance, this yields a new list holding
            // all base candidates in the same order.
            return list.Where(ee => IsDeductible(ee)).ToList();
        }

        /// <summary>
        /// 该竖梃是否符合计算条件
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        bool IsDeductible(ModelInstance i)
        {
            return true;
        }
    }
}
