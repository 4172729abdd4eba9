/*
 * Supplies the deduction calculator for the DuJiChengTai component keyed "SKAZV". It declares no
 * members of its own, so all of its behavior comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// NonShared makes MEF build a separate instance for each import, so instances never share
    /// state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "SKAZV")]
    public class DuJiChengTaiSKAZVCalculator : BaseDeductionCalculator, IDeductionCalculator {
        public DuJiChengTaiSKAZVCalculator() { }
        static DuJiChengTaiSKAZVCalculator() { }
    }
}
