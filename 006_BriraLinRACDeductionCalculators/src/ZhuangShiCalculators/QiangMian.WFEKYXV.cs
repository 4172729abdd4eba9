/*
 * Exported as "WFEKYXV" as an empty class. BaseDeductionCalculator provides all behaviour, and
 * NonShared yields a fresh instance for every import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "WFEKYXV")]
    public class QiangMianWfekyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
