/*
 * Exports a calculator for ComponentType.外墙 as WQAFDZQS. It derives from BaseQiangCalculator and
 * overrides only DedcutCompoent.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.外墙, "WQAFDZQS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWqafdzqsCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Every call throws a bare ApplicationException, so the base version of DedcutCompoent
            // never runs for this key.
            throw new System.ApplicationException();
        }
    }
}
