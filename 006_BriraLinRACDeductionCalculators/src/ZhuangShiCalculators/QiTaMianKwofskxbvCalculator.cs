/*
 * Registers a QiTaMian calculator with an empty body, so all deduction behaviour comes from
 * BaseDeductionCalculator rather than the ZhuangShi base.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFSKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofskxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
