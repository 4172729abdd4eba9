namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型洞口的扣减专用类
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RvtWrapper.Core.DB;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Geometry.Core;
    /// <summary>洞口 - 扣减费 - 模板 </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKYXV")]
    public class YaDingSkyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
}
