/*
 * Builds the deduction list for an SKTTV component from the filtered related instances. It then
 * looks for SKTT1.V and SKTT2.V instances of category SK. For each one found whose 図形カテゴリ is 3,
 * its matching opening instances are appended, so both sets, one or neither may be added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKTTV")]
    public class LiangSkttvCalculator : BaseDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var result =
                i.Instance.Relationships.Deduct.
                    Where(m =>
                        m.Properties["関係図形"].ComponentType == ComponentType.Undefined ||
                        this.ShouldDedcuct(m.Properties["関係図形"])).Select(j => j.Properties["関係図形"]).ToList();
            // Category must be SK and the component key must match exactly for an instance to be
            // picked.
            var tt1 = i.Instance.Singleton<ModelInstance>(m =>
                    m.Category == ComponentType.SK && m.Component.Key == "SKTT1.V");
            var tt2 = i.Instance.Singleton<ModelInstance>(m =>
                    m.Category == ComponentType.SK && m.Component.Key == "SKTT2.V");

            // Guard shared by both lookups: it rejects a missing instance and any instance whose
            // 図形カテゴリ is not 3, so a null never reaches GetAnyInstances.
            Func<ModelInstance, bool> t = l =>
                l != null
                 &&
                 (l.Properties["図形カテゴリ"].GetValue<int>(0)) == 3;

            if (t(tt1)) {
                // Appends the instances GetAnyInstances finds under the filter parsed by
                // CalUtils.GetPropertyAnalyze; each found instance's transform comes from its
                // Options.Trans with scale omitted.
                result.AddRange(tt1.GetAnyInstances(CalUtils.GetPropertyAnalyze(
                    "Z_DeductName=*OpeningDeduct;図形カテゴリ=4open", ""),
                    m => ((ModelInstance)m).Options.Trans.OmitScale(), ""));
            }

            if (t(tt2)) {
                // The same search runs on the second instance; any overlap between the two
                // appended sets is kept.
                result.AddRange(tt2.GetAnyInstances(CalUtils.GetPropertyAnalyze(
                    "Z_DeductName=*OpeningDeduct;図形カテゴリ=4open", ""),
                    m => ((ModelInstance)m).Options.Trans.OmitScale(), ""));
            }
            return result;
        }
    }
}
