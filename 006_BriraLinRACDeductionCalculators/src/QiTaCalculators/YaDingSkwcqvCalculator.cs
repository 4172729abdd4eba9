namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型挖草圈的扣减模板专用类
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RvtWrapper.Core.DB;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;
    /// <summary>挖草圈扣减规则</summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKWCQV")]
    public class YaDingSkwcqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
