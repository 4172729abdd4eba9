using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Logging;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances.Part;
using BriraLin.RAC.Core.DB.Component.Meta.Part;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.DBGeometry;
using BriraLin.RAC.Geometry.Math;
using BriraLin.RAC.Core.Misc;
using BriraLin.RAC.Core.DB.Component.Instances.ElementStyle;
using BriraLin.RAC.Geometry.Service;
using BriraLin.RAC.Core.Calculate.Instances;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Registers this rule for QiTaMian code "KNOFKXBV". It inherits the generic
    /// BaseDeductionCalculator behaviour unchanged. NonShared gives each import its own instance,
    /// so no state is shared.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KNOFKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
