/*
 * Exported as an IDeductionCalculator for MiaoNiWaiQiangMian under the key MWWBTLSZ, whose
 * deduction override contains no statements.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MWWBTLSZ")]
    public class QiangMianMwwbtlszCalculator : BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// With no statements, a call never changes o and leaves the element's geometry as it was.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
