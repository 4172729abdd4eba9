/*
 * Exports the MNOFEKMCVE deduction calculator, deriving from BaseZhuangShiDeductionCalculator and
 * swapping in a deduction step that does nothing.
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
    /// NonShared means MEF creates one instance per import rather than sharing it.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKMCVE, "MNOFEKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// o is left unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
    }
}
