/*
 * Computes DEDUCT_JCBS_PARAM for KWQFKJCBS components by sharing the instance's MJTJ among linked
 * SJ_ZQN components in proportion to JCBS. A component without a PCCID uses its own JCBS against
 * the KWQKODJTJC total already in o. Otherwise the JCBS of the instance that PCCID maps to is
 * used, and the total is reduced. Each qualifying adapter overwrites the same entry, so the last
 * one decides the value. GetDeductComponents limits candidates to SJ_ZQN instances.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types.Property;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙群砌体附墙砖碱
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFKJCBS, "KWQFKJCBS")]
    public class QiangQunKwqfkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var p = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;
            p.TryGetProperty(MJTJ, out double mjtj);

            var necessaryAdapters = FindAdapters(Database.ComponentType.SJ_ZQN, i.MyComponentInstance).ToArray();

            // This is the divisor below; as a double, a zero total gives Infinity or NaN rather
            // than an exception.
            double totalJCBS = o.Parameters[KWQKODJTJC];
            // Both counts come from inherited helpers and are computed once, before the loop.
            var countPccidJcbs = CountPccidJcbsWithJY();
            var countNoPccidJcbs = CountNoPccidJcbsWithoutJY(mjtj);
            foreach (var adapter in necessaryAdapters)
            {
                // Adapters without a JCBS value are skipped entirely.
                if (adapter.TryGetProperty(JCBS, out double adapterJcbs))
                {
                    if (!adapter.TryGetProperty(PCCID, out string ccid) || string.IsNullOrEmpty(ccid))
                    {
                        // For example, mjtj = 10, countNoPccidJcbs = 2, adapterJcbs = 3 and
                        // totalJCBS = 12 give 60 / 12 = 5.
                        o.Parameters[DEDUCT_JCBS_PARAM] = (mjtj * countNoPccidJcbs * adapterJcbs) / totalJCBS;
                        continue;
                    }
                    // If the PCCID is not found in InstanceCcidMap, this adapter writes nothing.
                    if (i.InstanceCcidMap.TryGetValue(ccid, out var instance))
                    {
                        // The JCBS used comes from the referenced instance; adapterJcbs only gates
                        // entry.
                        if (instance.GetAdapter() is DirectParamsAdapter adapter1 && adapter1.TryGetProperty(JCBS, out double _jcbs))
                        {
                            // Local copies leave totalJCBS unchanged for later outer iterations.
                            var _totalJCBS = totalJCBS;
                            var _countPccidJcbs = countPccidJcbs;
                            // Only the first adapter without a PCCID is used. Its JCBS, if
                            // present, replaces _jcbs before the total is reduced.
                            foreach (var one in necessaryAdapters)
                            {
                                if (!one.TryGetProperty(PCCID, out string _ccid) || string.IsNullOrEmpty(_ccid))
                                {
                                    if (one.TryGetProperty(JCBS, out double oneJcbs)) _jcbs = oneJcbs;
                                    // For example, totalJCBS = 12, _countPccidJcbs = 2 and _jcbs =
                                    // 3 give 6.
                                    _totalJCBS = totalJCBS - _countPccidJcbs * _jcbs;
                                    break;
                                }
                            }
                            // With mjtj = 10 and the numbers above, 60 / 6 = 10. If every adapter
                            // has a PCCID, the unreduced total is used.
                            o.Parameters[DEDUCT_JCBS_PARAM] = (mjtj * _countPccidJcbs * _jcbs) / _totalJCBS;
                        }
                    }
                }
            }
        }

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Matches by casting ComponentType to int. ToArray fixes the filtered list when it is
            // returned.
            return i.ComponentInstances.Where(x => (int)x.ComponentType == Core.DB.Database.ComponentType.SJ_ZQN).ToArray();
        }
    }

}
