/*
 * Supplies a deduction calculator that passes the whole deduction to the base method
 * DeductMingWaiQiangMianJiLaw. The MEF NonShared policy gives each import its own new instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.FINISHING_FINISHED_GROSS_FOR_MEASUREMENT, "MNWFSKCVE")]
    public class QiangMianMnwfskcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // If either the options or the result is null, the call does nothing and throws
            // nothing.
            if (i != null && o != null)
            {
                base.DeductMingWaiQiangMianJiLaw(i, o);
            }
        }
    }
}
