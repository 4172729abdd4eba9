/*
 * Provides a deduction calculator for this component type and key. Its single override does
 * nothing, so the intermediate result passes through this step as received.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMiangWoFangKongCai, @"KWOFKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Neither the options nor the result are touched, and base is not called, so the base
        /// class's deduction logic never runs.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
