/*
 * Exports a deduction calculator for ComponentType.外墙 under the key WQKDFV. It inherits from
 * BaseDeductionCalculator and swaps DedcutCompoent for a version that throws.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.外墙, "WQKDFV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWqkdfvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Callers must expect an ApplicationException here; o receives no deduction result.
            throw new System.ApplicationException();
        }
    }
}
