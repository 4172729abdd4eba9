using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面门安装凹洞装饰扣减
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKTQV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmktqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
