using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 顶面门安装扣减
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKZV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmkzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
