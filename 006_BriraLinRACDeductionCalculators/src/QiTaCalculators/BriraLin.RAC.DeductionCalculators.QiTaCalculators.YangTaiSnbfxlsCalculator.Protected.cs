/*
 * Supplies the deduction calculator exported for ComponentType.YangTai under key "SNBFXLS"; all
 * its behavior is inherited from BaseYangTaiDeductionCalculator.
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
    /// Attribute order has no effect; NonShared still gives each import a new instance, and the
    /// export uses the same form as the other YangTai calculators.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SNBFXLS")]
    public class YangTaiSnbfxlsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
