using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Query.Persistence;
using BriraLin.RAC.Core.DB.Component.Query;
using BriraLin.RAC.Core.Calculate.Config.Reader;
using BriraLin.RAC.Core.DB.Component.Classifying;
using Operate = BriraLin.RAC.Core.Calculate.Common.EntityOperation<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Exported for YangTai with code SWBFXLS. The extra using directives add nothing to the empty
    /// body, and every deduction step is inherited from BaseYangTaiDeductionCalculator without any
    /// override here.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SWBFXLS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSwbfxlsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
    }
}
