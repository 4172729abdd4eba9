using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 独基承台CKDGM扣减算量计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.DuJiChengTai,"CKDGM")]
    public class DuJiChengTaiCKDGMCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
