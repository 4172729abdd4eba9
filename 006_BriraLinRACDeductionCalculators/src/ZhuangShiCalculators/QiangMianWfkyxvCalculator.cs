/*
 * An MEF export under QIANGMIANWF with the key WFKYXV, new for each import, that declares nothing
 * and so runs BaseDeductionCalculator's behaviour unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
   [ComponentExport(typeof(IDeductionCalculator), ComponentType.QIANGMIANWF, "WFKYXV")]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   /// <summary>
   /// 墙面-压、顶粉刷墙面-顶棚找平-细砂浆
   /// </summary>
   public class QiangMianWfkyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
   {
    }
}
