/*
 * Registers, through MEF, a new calculator instance per import for the wall-surface component type
 * under the key KNWBKJCBS. The calculation method adds nothing to the result. The choice of which
 * cached components to compute is handed straight to the decoration base class.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Geometry;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面 内墙涂饰 混合砂浆墙面基层扫平扣减算量类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), CT.QIANG_MIAN, "KNWBKJCBS")]
    public class QiangMianKnwbkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        
        /// <summary>
        /// 装饰工程量扣减计算方法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o">计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
                    }
        #region 扩展方法

        /// <summary>
        /// 从缓存中获取需要算量的构件集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // No filtering is added, so the list is exactly what the base class returns for these
            // options. Restrictions on which components this type deducts would go here.
            return base.GetDeductComponents(i);
        }

        #endregion
    }

}
