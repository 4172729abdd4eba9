/*
 * Declares a decoration deduction calculator exported under MNOFSKTLV that adds no members of its
 * own, so its behaviour is that of BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofsktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
	}
}
