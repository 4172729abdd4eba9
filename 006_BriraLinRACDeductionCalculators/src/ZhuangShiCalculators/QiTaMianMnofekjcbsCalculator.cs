/*
 * Exports the MNOFEKJCBS deduction calculator; it overrides BaseZhuangShiDeductionCalculator so
 * that no components are gathered for deduction and the deduction step itself does nothing.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKJCBS, "MNOFEKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            
        }
        /// <summary>
        /// Ignores i and returns a fresh empty list instead of the base selection, so no component
        /// is handed on for deduction.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return new List<ModelInstance>();
        }
    }
}
