/*
 * Implements the deduction step registered for MNTBKMCVE. A door or window-frame component removes
 * wood trim outputs tied to other elements. An MNTBKMCVE component removes MNTBKMCVE outputs. Each
 * branch filters non-null entries of o.Outputs with LINQ and passes the result to o.Remove. Any
 * other component type does nothing.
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
    /// 木饰面套 门窗转角线段
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTBKMCVE,"MNTBKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntbkmcveCalculator:BaseZhuangShiDeductionCalculator,IDeductionCalculator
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
                // The four wood trim types are picked when their associated element differs from
                // the opening's GetBackendAsscociateElementId(). A trim sharing the opening's
                // element stays, and so does any other type.
                var outputs = o.Outputs.Where(p => p != null)
                                        .Where(p => (p.Component.Type == ComponentType.MNTBKDVE || p.Component.Type == ComponentType.MNTBKMCVE || p.Component.Type==ComponentType.MNTBKCVE || p.Component.Type==ComponentType.MNTBKTCV) && p.Component.BackendAsscociateElementId != i.Component.GetBackendAsscociateElementId())
                                        .ToList();
                o.Remove(outputs);
            }
            //当前为木饰面转角线段
            if (i.Component.Type == ComponentType.MNTBKMCVE)
            {
                // Intersecting the six-type test with the MNTBKMCVE test leaves only MNTBKMCVE. So
                // all non-null MNTBKMCVE outputs are picked, with no element or GUID condition.
                var outputs = o.Outputs.Where(p => p != null).Where(p => p.Component.Type == ComponentType.MNTBKDVE || p.Component.Type == ComponentType.MNTBKMCVE || p.Component.Type == ComponentType.MNTBKCVE || p.Component.Type == ComponentType.MNTBKTCV || p.Component.Type == ComponentType.MNTBKQDVE || p.Component.Type == ComponentType.MNTBKQDLV)
                                        .Where(p => p.Component.Type == ComponentType.MNTBKMCVE)
                                        .ToList();
                o.Remove(outputs);
            }
        }
    }
}
