namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// the height block vertical panel tijiao calcualtor.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TFEKPDVA, "TFEKPDVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTfekpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
