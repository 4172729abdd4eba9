namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型踏脚线的扣减模板专用类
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
    using BriraLin.RAC.Geometry.Core;

    /// <summary>踏脚线 - 扣减费 - 模板</summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.TaiJie, "SKDJV")]
    public class TaiJieMbSkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {       
    }
}
