/*
 * Implements a deduction step exported under the DRNQLINE type. When the current component is a
 * door or window frame, it looks for DRNQLINE, MNTBKQDLV and MNTBKQDVE outputs. When the current
 * component is MNTBKQDVE, it runs a second filter. Each branch passes its non-null picks from
 * o.Outputs to o.Remove, and other types leave o unchanged.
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
    /// 门套窗口线 转角线段
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DRNQLINE,"MNTBKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntbkqdveCalculator:BaseZhuangShiDeductionCalculator,IDeductionCalculator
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
                // Picks DRNQLINE, MNTBKQDLV and MNTBKQDVE entries linked to an element other than
                // the opening's, as returned by GetBackendAsscociateElementId(). Same-element
                // entries and all other types stay in o.
                var outputs = o.Outputs.Where(p => p != null)
                                        .Where(p => (p.Component.Type == ComponentType.DRNQLINE || p.Component.Type == ComponentType.MNTBKQDLV || p.Component.Type == ComponentType.MNTBKQDVE) && p.Component.BackendAsscociateElementId != i.Component.GetBackendAsscociateElementId() )
                                        .ToList();
                o.Remove(outputs);
            }
            //当前为转角线段
            if (i.Component.Type == ComponentType.MNTBKQDVE)
            {
                var outputs = o.Outputs.Where(p => p != null).Where(p => (p.Component.Type == ComponentType.DRNQLINE || p.Component.Type == ComponentType.MNTBKQDLV) && p.Component.GUID != i.Component.GUID)
                                        .Where(p => p.Component.Type == ComponentType.MNTBKQDVE)
                                        .ToList();
                o.Remove(outputs);
            }
        }
    }
}
