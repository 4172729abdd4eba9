/*
 * Supplies the deduction calculator for the DuJiChengTai component keyed "SKBV". It declares no
 * members of its own, so all of its behavior comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators {
    /// <summary>
    /// Exports the class under that key; the NonShared policy below gives each MEF import a fresh
    /// instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.DuJiChengTai, "SKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiSKBVCalculator : BaseDeductionCalculator, IDeductionCalculator {
        public DuJiChengTaiSKBVCalculator() { }
        static DuJiChengTaiSKBVCalculator() { }
    }
}
