/*
 * Implements the deduction step registered for KNTFSKZV, with one filter rule for a KNTFS
 * component and another for a KNTFC component. In both branches the non-null entries of o.Outputs
 * that pass the LINQ filters are handed to o.Remove. A component of any other type leaves o as it
 * was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 踢脚线 V3.0版提交专用
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KNTFSKZV, "KNTFSKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfskzvCalculator:BaseZhuangShiDeductionCalculator,IDeductionCalculator
    {
          /// <summary>
        /// 执行计算的方法，其中i为参数对象，o为输出结果
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //当前为内墙砖
            if (i.Component.Type == ComponentType.KNTFS)
            {
                // Every output is picked except the current KNTFS, found by GUID, and all KNTFC
                // and KNTFSAC entries, which are kept regardless of their element.
                var outputs = o.Outputs.Where(p => p != null).Where(p => p.Component.Type != ComponentType.KNTFS || p.Component.GUID != i.Component.GUID)
                                        .Where(p => p.Component.Type != ComponentType.KNTFC)
                                        .Where(p => p.Component.Type != ComponentType.KNTFSAC)
                                        .ToList();
                o.Remove(outputs);
            }
            //当前为天棚
            if (i.Component.Type == ComponentType.KNTFC)
            {
                // Here the filter picks rather than spares. KNTFS, KNTFC and KNTFSAC entries whose
                // associated element differs from the current component's are picked, and
                // everything else stays.
                var outputs = o.Outputs.Where(p => p != null)
                                        .Where(p => (p.Component.Type == ComponentType.KNTFS || p.Component.Type == ComponentType.KNTFC || p.Component.Type == ComponentType.KNTFSAC) && p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId)
                                        .ToList();
                o.Remove(outputs);
            }
        }
    }
}
