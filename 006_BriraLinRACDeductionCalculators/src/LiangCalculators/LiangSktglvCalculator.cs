/*
 * Builds the deduction list for an SKTGLV component. When a linked 2D instance can be resolved,
 * each related instance whose Tag is true is replaced by the beam location lines of that 2D
 * instance that it intersects. Without the linked instance, the filtered list is returned as is.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Parameter;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKTGLV")]
    public class LiangSktglvCalculator : LiangDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var result =
                i.Instance.Relationships.Deduct.
                    Where(m =>
                        m.Properties["関係図形"].ComponentType == ComponentType.Undefined ||
                        this.ShouldDedcuct(m.Properties["関係図形"])).Select(j => j.Properties["関係図形"]).ToList();
            // Two chained lookups: first a non-empty string under ParameterConstants.Hxeip2d, then
            // a non-null ModelInstance taken from it; a null result skips the replacement.
            var tg2d = i.Instance.Singleton<string>(ParameterConstants.Hxeip2d, m => !string.IsNullOrEmpty(m)).Singleton<ModelInstance>(m => m != null);
            if (tg2d != null) {
                var tg2dlines = tg2d.GetBeamLineLocationManaged();
                // Tag must be null or a bool; a true value marks the item for replacement, and any
                // other non-null type makes the cast throw.
                var inner = result.FindAll(m => m.Tag != null && (bool)m.Tag);
                foreach (var item in inner) {
                    result.Remove(item);
                    // Only beam lines the item intersects are appended, so an item that crosses
                    // none simply drops out of the list.
                    result.AddRange(tg2dlines.FindAll(m => item.Intersect(m)));
                }
            }
            return result;
        }

        #region IDeductionCalculator 成员
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
        }
        #endregion IDeductionCalculator 成员
    }
}
