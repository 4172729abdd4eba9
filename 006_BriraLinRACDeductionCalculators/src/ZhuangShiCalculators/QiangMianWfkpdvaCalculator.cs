/*
 * An MEF export under QIANGMIANWF with the key WFKPDVA, new per import, that adds no members and
 * so behaves exactly as BaseDeductionCalculator does.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
   [ComponentExport(typeof(IDeductionCalculator), ComponentType.QIANGMIANWF, "WFKPDVA")]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   /// <summary>
   /// 墙面-压、顶粉刷墙面-刮仿瓷涂料
   /// </summary>
   public class QiangMianWfkpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
   {
    }
}
