/*
 * This class declares no members, so all of its behaviour comes from BaseDeductionCalculator. The
 * sibling calculators derive from BaseZhuangShiDeductionCalculator instead.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// It is registered as an IDeductionCalculator for ComponentType.QiangQunQBZC under key
    /// KNQKZST.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "KNQKZST")]
    public class QiangQunKnqkzstCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
