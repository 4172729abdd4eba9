/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "FVBFXLV"; it
 * adds nothing to BaseYangTaiDeductionCalculator, which supplies all of its behavior.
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
    /// The NonShared policy gives each import its own new instance, so importers do not share one
    /// calculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FVBFXLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFvbfxlvCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
