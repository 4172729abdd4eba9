/*
 * Builds the deduction list for an SKNCQV component like the other wall-line calculators, but
 * picks replacement wall center lines with a geometric test. Items with 図形カテゴリ 2, or with 構成 and
 * an Undefined 関係図形 type, are replaced. Each replaced item's polyline is offset, and only wall
 * lines whose intersection with that offset lies at the polyline's first vertex are kept.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKNCQV")]
    public class LiangSkncqvCalculator : LiangDeductionCalculator, IDeductionCalculator { 
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var result =
                i.Instance.Relationships.Deduct.
                    Where(m =>
                        m.Properties["関係図形"].ComponentType == ComponentType.Undefined ||
                        this.ShouldDedcuct(m.Properties["関係図形"])).Select(j => j.Properties["関係図形"]).ToList();
            var walllines = i.Instance.GetWallCenterLineManaged();
            var inswalls = result.FindAll(m => ShouldReplaceByWallLines(m));
            foreach (var item in inswalls) {
                result.Remove(item);
                // The item's geometry must be a PolyLine2; any other geometry leaves pline null,
                // and the next line throws.
                var pline = item.Geometry2(true) as PolyLine2;
                var p = pline.Position;

                result.AddRange(walllines.FindAll(m =>
                {
                    // Offsets by the negative distance from Position to the second vertex, so a
                    // Position 3 units from pline[1] gives an offset of -3.
                    var ret = m.Intersect(pline.Offset(-p.DistanceTo(pline[1])));
                    // A wall line counts only if it meets the offset polyline at a point within
                    // 0.00001 of the first vertex; a null intersection rejects it.
                    return ret != null && ret.Position.DistanceTo(pline[0]) < 0.00001;
                }));
            }
            return result;
        }
        #region IDeductionCalculator 成员
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
        }
        #endregion IDeductionCalculator 成员

        private bool ShouldReplaceByWallLines(ModelInstance i) =>
                        i.Properties["図形カテゴリ"].GetValue<int>(0) == 2 ||
                        (i.Properties.Contains("構成")
                        && i.Properties["関係図形"].ComponentType == ComponentType.Undefined);
    }
}
