/*
 * Exported as the SK deduction calculator for key SKTSXV, with a new instance per import; it keeps
 * LiangDeductionCalculator's component lookup and changes only the component step.
 */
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKTSXV")]
    public class LiangSktsxvCalculator : LiangDeductionCalculator, IDeductionCalculator {
        #region IDeductionCalculator 成员
        /// <summary>
        /// The empty override means this calculator adds nothing to o for each component.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
        }
        #endregion IDeductionCalculator 成员
    }
}
