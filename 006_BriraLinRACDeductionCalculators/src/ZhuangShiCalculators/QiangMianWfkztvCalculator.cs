/*
 * Registers a calculator under QIANGMIANWF with the key WFKZTV, one instance per import. It has no
 * members of its own and behaves exactly as BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
   [ComponentExport(typeof(IDeductionCalculator), ComponentType.QIANGMIANWF, "WFKZTV")]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   /// <summary>
   /// 墙面-压、顶粉刷墙面-顶棚找平-细砂浆
   /// </summary>
   public class QiangMianWfkztvCalculator : BaseDeductionCalculator, IDeductionCalculator
   {
    }
}
