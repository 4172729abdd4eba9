/*
 * Deduction calculator exported through MEF that keeps the inherited DedcutCompoent, unlike the
 * sibling classes on BaseZhuangShiDeductionCalculator that override it with empty methods.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives each import its own instance, and the key string separates it from the other
    /// calculators under this component type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQunKwqfekbv, "KWQFEKTLV")]
    public class QiangQunKwqfektlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
