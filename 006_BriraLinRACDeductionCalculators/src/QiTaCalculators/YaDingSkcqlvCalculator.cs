/*
 * Exports a YaDing deduction calculator keyed SKCQLV with an empty body, so its results come
 * entirely from the inherited BaseDeductionCalculator members.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型沙井的扣减专用类
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.Framework;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RvtWrapper.Core.DB;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// The key string must match exactly what callers look up, since the class is found by the
    /// IDeductionCalculator contract, type and key together.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKCQLV")]
    public class YaDingSkcqlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {       
    }
}
