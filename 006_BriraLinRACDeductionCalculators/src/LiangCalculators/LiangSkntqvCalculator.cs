/*
 * Collects the deduction list for an SKNTQV component. Related instances from the deduct
 * relationships pass a type filter. Any with 図形カテゴリ 8, or with 構成 and an Undefined 関係図形 type, are
 * replaced by the wall center lines that intersect them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.Framework.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKNTQV")]
    public class LiangSkntqvCalculator : LiangDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            // Relationships whose related instance has an Undefined type are kept without
            // consulting ShouldDedcuct.
            var result =
                i.Instance.Relationships.Deduct.
                    Where(m =>
                        m.Properties["関係図形"].ComponentType == ComponentType.Undefined ||
                        this.ShouldDedcuct(m.Properties["関係図形"])).Select(j => j.Properties["関係図形"]).ToList();

            var walllines = i.Instance.GetWallCenterLineManaged();
            // Items to replace are gathered first, so result can be edited inside the loop.
            var inswalls = result.FindAll(m => ShouldReplaceByWallLines(m));
            foreach (var item in inswalls) {
                result.Remove(item);
                // The test runs as wall line Intersect item, the reverse order of the SKMQV
                // calculator; a wall line meeting several replaced items is added once per item.
                result.AddRange(walllines.FindAll(m => m.Intersect(item)));
            }
            return result;
        }

        #region IDeductionCalculator 成员
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
        }
        #endregion IDeductionCalculator 成员

        /// <summary>
        /// Category 8 alone triggers replacement; the second branch applies whatever the category
        /// is.
        /// </summary>
        private bool ShouldReplaceByWallLines(ModelInstance i) =>
                        i.Properties["図形カテゴリ"].GetValue<int>(0) == 8 ||
                        (i.Properties.Contains("構成")
                        && i.Properties["関係図形"].ComponentType == ComponentType.Undefined);
    }
}
