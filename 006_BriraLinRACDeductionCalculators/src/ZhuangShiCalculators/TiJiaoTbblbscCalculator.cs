/*
 * Implements the deduction step exported for WALLTOPLINE under the key TBBLBSC. It has branches
 * for an exterior wall (WALLEX) and for a WALLTOPLINE component. Each filter reads "type is not X,
 * or condition", so it judges only type X and passes all other types, and the surviving entries go
 * to o.Remove. The WALLTOPLINE branch first prunes o.Outputs and then also removes qualifying
 * entries taken from i.Inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLTOPLINE, "TBBLBSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTbblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 执行计算的方法，其中i为参数对象，o为输出结果
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //当前是外墙
            if (i.Component.Type == ComponentType.WALLEX)
            {
                // WALLTOPLINE and TBBQS outputs linked to the wall's own element or to its trim
                // are kept, and every other entry is picked. With TrimId null, only the
                // own-element check applies.
                var outputs = o.Outputs.Where(p => null != p).Where(p => p.Component.Type != ComponentType.WALLTOPLINE || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                        .Where(p => p.Component.Type != ComponentType.TBBQS || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId&&(i.TrimId==null||p.Component.BackendAsscociateElementId!=i.TrimId)))
                                        .ToList();
                o.Remove(outputs);
            }

            //当前是特别镜线
            if (i.Component.Type == ComponentType.WALLTOPLINE)
            {
                //排除自身关联和装饰面板数据
                var outputs = o.Outputs.Where(p => null != p).Where(p => p.Component.Type != ComponentType.WALLTOPLINE || p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId)
                                        .Where(p => p.Component.Type != ComponentType.TBBQS)
                                        .Where(p=>p.Component.Type!=ComponentType.PIPES)
                                        .ToList();
                o.Remove(outputs);
                // Inputs follow different rules. A TBBQSL input is picked only when it is linked
                // to the trim. A TBBQLB input is picked unless it is linked to the component's
                // element or the trim. A TBBQS input is picked only when a trim exists and it is
                // not linked to it. Unlisted types are picked outright.
                outputs = i.Inputs.Where(p => null != p)
                                            .Where(p => p.Component.Type != ComponentType.TBBQSL || (null != i.TrimId && p.Component.BackendAsscociateElementId == i.TrimId))
                                            .Where(p => p.Component.Type != ComponentType.TBBQLB || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || i.TrimId != p.Component.BackendAsscociateElementId)))
                                            .Where(p => p.Component.Type != ComponentType.TBBQS || (null != i.TrimId && p.Component.BackendAsscociateElementId != i.TrimId))
                                            .ToList();
                // o.Remove is called for inputs only when at least one input qualifies.
                if (outputs.Count > 0)
                {
                    o.Remove(outputs);
                }
            }
        }
    }
}
