namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// the height block vertical angle tijiao calculator.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TFEKTEVA, "TFEKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTfektevaCalculator : BaseDeductionCalculator,
        IDeductionCalculator
    {
    }
}
