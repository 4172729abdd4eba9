using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交 特别地坑线
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.FLOORPIT, "TBKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTbktevaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
