namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型天井的扣减模板专用类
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

    /// <summary>天井 - 扣减费 - 模板</summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.TaiJie, "SKTJV")]
    public class TaiJieMbSktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {        
    }
}
