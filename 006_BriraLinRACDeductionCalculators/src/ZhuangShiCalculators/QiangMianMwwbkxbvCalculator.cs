using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面扣减算量类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), CT.QIANG_MIAN, "MWWBKXBV")]
    public class QiangMianMwwbkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }

}
