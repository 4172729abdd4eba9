using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面门安装洞口抹灰扣减
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "JAFKJ" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianJafkjCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
