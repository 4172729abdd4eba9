/*
 * Exports the MNOFEKTCV deduction calculator, a BaseZhuangShiDeductionCalculator subclass with an
 * emptied deduction step.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Exported against the IDeductionCalculator contract, keyed by ComponentType.MNOFEKTCV;
    /// NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKTCV, "MNOFEKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofektcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
