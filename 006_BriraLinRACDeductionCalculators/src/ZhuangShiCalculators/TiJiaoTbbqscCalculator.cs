/*
 * Implements the deduction step exported for WALLINCORNER under the key TBBQSC. It prunes
 * o.Outputs for an exterior wall (WALLEX) or for a WALLINCORNER component. In the WALLINCORNER
 * case it then also removes entries picked from i.Inputs. Every filter judges only its named type
 * and passes all others, and what survives is handed to o.Remove.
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
    /// <summary>
    /// 提交 特别墙饰条 
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WALLINCORNER, "TBBQSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTbbqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
                // WALLINCORNER outputs linked to the wall or to its trim stay. With TrimId null,
                // the TBBQS test fails for every TBBQS entry, so none is picked. With TrimId T, a
                // TBBQS linked to T stays and one linked elsewhere is picked. PIPES outputs are
                // never picked here.
                var outputs =o.Outputs.Where(p => null != p).Where(p => p.Component.Type != ComponentType.WALLINCORNER || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                        .Where(p => p.Component.Type != ComponentType.TBBQS || (null != i.TrimId && p.Component.BackendAsscociateElementId != i.TrimId))
                                        .Where(p=>p.Component.Type!=ComponentType.PIPES)
                                        .ToList();
                o.Remove(outputs);
            }

            //当前是特别内饰角
            if (i.Component.Type == ComponentType.WALLINCORNER)
            {
                //排除自身关联和装饰面板数据
                var outputs = o.Outputs.Where(p => null != p).Where(p => p.Component.Type != ComponentType.WALLINCORNER || p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId)
                                        .Where(p => p.Component.Type != ComponentType.TBBQS)
                                        .Where(p => p.Component.Type != ComponentType.PIPES)
                                        .ToList();
                o.Remove(outputs);
                // TBBQSL inputs are picked only when linked to the trim. TBBQSC inputs are picked
                // unless linked to the component's element or the trim. TBBQS inputs are picked
                // only when a trim exists and they are not linked to it. Inputs of every other
                // type are picked.
                outputs = i.Inputs.Where(p => null != p)
                                            .Where(p => p.Component.Type != ComponentType.TBBQSL || (null != i.TrimId && p.Component.BackendAsscociateElementId == i.TrimId))
                                            .Where(p => p.Component.Type != ComponentType.TBBQSC || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || i.TrimId != p.Component.BackendAsscociateElementId)))
                                            .Where(p => p.Component.Type != ComponentType.TBBQS || (null != i.TrimId && p.Component.BackendAsscociateElementId != i.TrimId))
                                            .ToList();
                // Skips o.Remove when the input selection is empty.
                if (outputs.Count > 0)
                {
                    o.Remove(outputs);
                }
            }
        }
    }
}
