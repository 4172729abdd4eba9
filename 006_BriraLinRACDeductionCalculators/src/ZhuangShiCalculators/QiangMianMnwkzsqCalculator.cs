using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Primitives;
using BriraLin.RAC.Geometry3D.ModelData;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.Primitives.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry3D.Geometry;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Calculate.ModelDataCreator;
using BriraLin.RvtWrapper.Core.Elements;
using BriraLin.RAC.Geometry3D.Primitives;
using BriraLin.RAC.Core.DB.Classifications;
using BriraLin.RAC.Core.DB.Types;
using BriraLin.RAC.Component.Calculate;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Calculate.ComponentCalculators.Geometrys;
using BriraLin.RAC.Core.Calculate.Primitives;
using BriraLin.RAC.Geometry3D.Extensions;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Created fresh per import and exported for MNWKZSQ; it adds nothing to
    /// BaseDeductionCalculator, so all deduction behaviour comes from the base class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MNWKZSQ")]
    public class QiangMianMnwkzsqCalculator : BaseDeductionCalculator
    {
    }
}
