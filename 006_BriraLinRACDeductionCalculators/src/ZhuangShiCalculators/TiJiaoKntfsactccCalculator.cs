/*
 * Implements the deduction step registered for KNTFSACTC components. It picks entries with chained
 * LINQ filters and passes the picked list to o.Remove. Each filter reads "type is not X, or
 * condition", so it judges only items of type X and lets every other type through; whatever passes
 * every filter is picked. A KNTFSACTC component prunes only o.Outputs. A KNTFSACC component prunes
 * o.Outputs and then entries drawn from i.Inputs. Any other component type leaves o unchanged.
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
    /// 内墙面砖 V3.0版提交 专用
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.KNTFSACTC, "KNTFSACTCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfsactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// i supplies the current component, its TrimId and its inputs, and o holds the outputs
        /// being pruned. The method returns nothing; its only effect is the o.Remove calls.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (i.Component.Type == ComponentType.KNTFSACTC)
            {
                // Every entry of a type not named here is picked. A KNTFS entry is kept only if it
                // is linked to the trim. With TrimId null, null != i.TrimId is false, so no KNTFS
                // is picked. With TrimId T, a KNTFS linked to T stays and one linked to U is
                // picked. KNTFC and DMDL entries linked to the component's own element or to the
                // trim also stay.
                var outputs = o.Outputs.Where(p => p != null).Where(p => p.Component.Type != ComponentType.KNTFS || (null != i.TrimId && p.Component.BackendAsscociateElementId != i.TrimId))
                                .Where(p => p.Component.Type != ComponentType.KNTFC || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                .Where(p => p.Component.Type != ComponentType.DMDL || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                .ToList();
                o.Remove(outputs);
            }
            else if (i.Component.Type == ComponentType.KNTFSACC)
            {
                // These rules match the KNTFSACTC branch, with one more filter that keeps KNTFSAC
                // entries linked to the component's own element or to the trim.
                var outputs = o.Outputs.Where(p => p != null).Where(p => p.Component.Type != ComponentType.KNTFS || (null != i.TrimId && p.Component.BackendAsscociateElementId != i.TrimId))
                                                                .Where(p => p.Component.Type != ComponentType.KNTFC || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                                                .Where(p => p.Component.Type != ComponentType.KNTFSAC || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId==null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                                                .Where(p => p.Component.Type != ComponentType.DMDL || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                                                .ToList();
                o.Remove(outputs);
                // The reuse of the variable means i.Inputs has the same element type as o.Outputs.
                // Here the sense flips for KNNQM and DMNQM: only inputs linked to the trim are
                // picked, and with TrimId null none are. DMDL inputs are picked only when a trim
                // exists and they are not linked to it.
                outputs = i.Inputs.Where(p => p != null)
                                    .Where(p => p.Component.Type != ComponentType.KNNQM || (null != i.TrimId && p.Component.BackendAsscociateElementId == i.TrimId))
                                    .Where(p=>p.Component.Type!=ComponentType.DMNQM || (null!=i.TrimId && p.Component.BackendAsscociateElementId==i.TrimId))
                                    .Where(p => p.Component.Type != ComponentType.KNTFC || (p.Component.BackendAsscociateElementId != i.Component.BackendAsscociateElementId && (i.TrimId == null || p.Component.BackendAsscociateElementId != i.TrimId)))
                                    .Where(p => p.Component.Type != ComponentType.DMDL || (null != i.TrimId && p.Component.BackendAsscociateElementId != i.TrimId))
                                    .ToList();
                // Unlike the two unconditional calls above, Remove is skipped when no input
                // qualifies.
                if (outputs.Count > 0)
                {
                    o.Remove(outputs);
                }
            }
        }
    }
}
