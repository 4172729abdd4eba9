/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SNBFLS"; the
 * class declares no members, so BaseYangTaiDeductionCalculator supplies every calculation.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared makes the container create a new instance per import, so importers never share one
    /// calculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SNBFLS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSnbflsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
