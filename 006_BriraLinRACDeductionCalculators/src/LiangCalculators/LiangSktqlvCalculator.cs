/*
 * Follows the SKTGLV flow for SKTQLV, but related instances are read from the Z_Relationship
 * property and the linked 2D instance is found through the 2DTQ string key. Items tagged true are
 * swapped for the beam location lines they intersect.
 */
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKTQLV")]
    public class LiangSktqlvCalculator : LiangDeductionCalculator, IDeductionCalculator {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            // Uses Z_Relationship rather than 関係図形; an Undefined type short-circuits past
            // ShouldDedcuct.
            var result =
                i.Instance.Relationships.Deduct.
                    Where(m =>
                        m.Properties["Z_Relationship"].ComponentType == ComponentType.Undefined ||
                        this.ShouldDedcuct(m.Properties["Z_Relationship"])).Select(j => j.Properties["Z_Relationship"]).ToList();

            // If either lookup step yields nothing, tq2d is null and tagged items stay in the list
            // untouched.
            var tq2d = i.Instance.Singleton<string>("2DTQ", m => !string.IsNullOrEmpty(m)).Singleton<ModelInstance>(m => m != null);
            if (tq2d != null) {
                var tq2dlines = tq2d.GetBeamLineLocationManaged();
                // The tagged items are collected before the loop, so removals from result do not
                // interfere; a Tag holding a non-bool value throws on the cast.
                var inner = result.FindAll(m => m.Tag != null && (bool)m.Tag);
                foreach (var item in inner) {
                    result.Remove(item);
                    result.AddRange(tq2dlines.FindAll(m => item.Intersect(m)));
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
