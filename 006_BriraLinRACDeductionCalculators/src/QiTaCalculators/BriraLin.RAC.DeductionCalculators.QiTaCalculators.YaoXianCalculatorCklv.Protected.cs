using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.Types;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Config.Cal;
using Mathf = BriraLin.RAC.Geometry.PointVectorExtension;
using Collection = BriraLin.RAC.Core.Calculate.Common.Collection;
using Operate = BriraLin.RAC.Core.Calculate.Common.EntityOperation<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Exported for PaoCao with code CKLV on the general BaseDeductionCalculator. The Mathf,
    /// Collection and Config imports are unused in this body, and NonShared gives every import a
    /// fresh instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.PaoCao, "CKLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCklv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
