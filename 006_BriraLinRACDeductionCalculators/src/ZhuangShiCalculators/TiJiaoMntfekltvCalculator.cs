namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// the multi-field window tiejiao ducection.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTFKLTV, "MNTFKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfekltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
