/*
 * Exports, under ComponentType.RST and the key "NSKCLV", a BaseQiangCalculator subclass whose
 * deduction step does nothing.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKCLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskclvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
       
        /// <summary>
        /// This empty override replaces the base deduction, so calling it changes neither o nor the
        /// component instance.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
