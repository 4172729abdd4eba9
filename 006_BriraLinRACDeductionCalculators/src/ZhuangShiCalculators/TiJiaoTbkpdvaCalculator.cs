using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交 特殊孔盖线
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.FIXTURE,"TBKPDVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTbkpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
