/*
 * Exports a QiTaMian calculator for one code that declares no members, so the deduction inherited
 * from BaseZhuangShiDeductionCalculator runs unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Because nothing is overridden, the base behaviour applies as it is. NonShared gives each
    /// import a new object.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
