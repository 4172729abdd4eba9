using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 顶面门洞口抹灰扣减
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKAZV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
