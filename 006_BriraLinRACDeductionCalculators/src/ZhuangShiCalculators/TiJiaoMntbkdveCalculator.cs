/*
 * Implements the deduction step registered for MNTBKDVE. For a door or window-frame component, it
 * drops the four wood trim types when they are linked to another element. For an MNTBKDVE
 * component, it drops MNTBKDVE outputs. Both branches collect non-null entries of o.Outputs with
 * LINQ and pass the list to o.Remove.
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
    /// 木套筒饰边 V3.0版 专用
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTBKDVE,"MNTBKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntbkdveCalculator:BaseZhuangShiDeductionCalculator,IDeductionCalculator
    {
        /// <summary>
        /// 执行计算的方法，其中i为参数对象，o为输出结果
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //当前为门窗洞口饰线
            if (i.Component.Type == ComponentType.WINFRM || i.Component.Type == ComponentType.DOOR)
            {
                // An entry is picked only if it is MNTBKDVE, MNTBKMCVE, MNTBKCVE or MNTBKTCV and
                // its associated element is not the one returned by the opening's
                // GetBackendAsscociateElementId(). Same-element trims and all other types remain.
                var outputs = o.Outputs.Where(p => p != null)
                                        .Where(p => (p.Component.Type == ComponentType.MNTBKDVE ||p.Component.Type==ComponentType.MNTBKMCVE||p.Component.Type==ComponentType.MNTBKCVE||p.Component.Type==ComponentType.MNTBKTCV) && p.Component.BackendAsscociateElementId != i.Component.GetBackendAsscociateElementId())
                                        .ToList();
                o.Remove(outputs);
            }
            //当前为木套边饰边
            if (i.Component.Type == ComponentType.MNTBKDVE)
            {
                // Only MNTBKDVE passes both filters, so the result is every non-null MNTBKDVE
                // output, regardless of GUID or associated element. The other five listed types
                // stay.
                var outputs = o.Outputs.Where(p => p != null).Where(p => p.Component.Type == ComponentType.MNTBKDVE || p.Component.Type == ComponentType.MNTBKMCVE || p.Component.Type == ComponentType.MNTBKCVE || p.Component.Type == ComponentType.MNTBKTCV || p.Component.Type==ComponentType.MNTBKQDVE || p.Component.Type==ComponentType.MNTBKQDLV)
                                        .Where(p => p.Component.Type == ComponentType.MNTBKDVE)
                                        .ToList();
                o.Remove(outputs);
            }
        }
    }
}
