using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.Types;
using BriraLin.RAC.Geometry;
using Operate = BriraLin.RAC.Core.Calculate.Common.EntityOperation<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Exported for YangTai with the SNBFYLBS code. If two exports claim the same category and code
    /// pair, the host has more than one candidate for a single lookup.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SNBFYLBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSnbfylbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
