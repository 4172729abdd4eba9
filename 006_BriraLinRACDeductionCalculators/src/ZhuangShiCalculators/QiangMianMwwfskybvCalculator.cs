/*
 * Declares a deduction calculator for the MWWFSKYBV key that adds no members of its own. All of
 * its behaviour therefore comes from BaseDeductionCalculator, not from the
 * BaseZhuangShiDeductionCalculator that the other calculators extend.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.FINISHING_FINISHED_GROSS_FOR_MEASUREMENT, "MWWFSKYBV")]
    public class QiangMianMwwfskybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
