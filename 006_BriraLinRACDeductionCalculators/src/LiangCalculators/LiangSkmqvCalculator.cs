/*
 * Gathers the instances an SKMQV component deducts against. Its deduct relationships are filtered
 * and mapped to their related instances. Any instance flagged by ShouldReplaceByWallLines is then
 * swapped for the wall center lines it intersects. The per-component step is empty, so this list
 * is the calculator's whole output.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate;
using BriraLin.Framework.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKMQV")]
    public class LiangSkmqvCalculator : LiangDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            // Keeps a relationship when its related instance has an Undefined type or passes
            // ShouldDedcuct, then maps each kept relationship to that related instance.
            var result =
                i.Instance.Relationships.Deduct.
                    Where(m =>
                        m.Properties["関係図形"].ComponentType == ComponentType.Undefined ||
                        this.ShouldDedcuct(m.Properties["関係図形"])).Select(j => j.Properties["関係図形"]).ToList();
            var walllines = i.Instance.GetWallCenterLineManaged();
            // FindAll returns a separate list, so removing from result inside the loop does not
            // disturb the enumeration.
            var inswalls = result.FindAll(m => ShouldReplaceByWallLines(m));
            foreach (var item in inswalls) {
                result.Remove(item);
                // Every wall center line the removed item intersects is appended; a line crossing
                // two replaced items is appended twice, and appended lines are not checked again.
                result.AddRange(walllines.FindAll(m => item.Intersect(m)));
            }
            return result;
        }

        #region IDeductionCalculator 成员
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
        }
        #endregion IDeductionCalculator 成员
        /// <summary>
        /// True when 図形カテゴリ reads 3, or when the instance has a 構成 property and its own 関係図形
        /// property has an Undefined type.
        /// </summary>
        private bool ShouldReplaceByWallLines(ModelInstance i) =>
                        i.Properties["図形カテゴリ"].GetValue<int>(0) == 3 ||
                        (i.Properties.Contains("構成")
                        && i.Properties["関係図形"].ComponentType == ComponentType.Undefined);
    }
}
