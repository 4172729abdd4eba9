/*
 * Implements the deduction step registered for MNTBACQDC. It has one branch for door or
 * window-frame components and one for MNTBACQDC components themselves. Each branch picks non-null
 * entries of o.Outputs with LINQ and passes the list to o.Remove. Other component types change
 * nothing.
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
    /// 木饰面套 窗套转角线 V3.0版提交专用
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTBACQDC,"MNTBACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntbacqdcCalculator:BaseZhuangShiDeductionCalculator,IDeductionCalculator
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
                // Only MNTBKDVE, MNTBKQDC and MNTBACQDC entries can be picked, and only those
                // whose associated element differs from the opening's. The opening's value comes
                // from GetBackendAsscociateElementId(), while each entry's value is read from the
                // property. Entries of other types always stay.
                var outputs = o.Outputs.Where(p => p != null)
                                        .Where(p => (p.Component.Type == ComponentType.MNTBKDVE || p.Component.Type==ComponentType.MNTBKQDC || p.Component.Type==ComponentType.MNTBACQDC) && p.Component.BackendAsscociateElementId != i.Component.GetBackendAsscociateElementId())
                                        .ToList();
                o.Remove(outputs);
            }
            //当前为转角线段
            if (i.Component.Type == ComponentType.MNTBACQDC)
            {
                var outputs = o.Outputs.Where(p => p != null).Where(p => (p.Component.Type == ComponentType.MNTBKDVE || p.Component.Type == ComponentType.MNTBKQDC ) && p.Component.GUID != i.Component.GUID)
                                        .Where(p => p.Component.Type == ComponentType.MNTBACQDC)
                                        .ToList();
                o.Remove(outputs);
            }
        }
    }
}
