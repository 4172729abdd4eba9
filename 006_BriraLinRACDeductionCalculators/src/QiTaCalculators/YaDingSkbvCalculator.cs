namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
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

    /// <summary>扣减BriraLin辅助构建族沙坑土方</summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKBV")]
    public class YaDingSkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {     
    }
}
