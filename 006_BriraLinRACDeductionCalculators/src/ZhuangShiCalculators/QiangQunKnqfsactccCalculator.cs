using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    /// <summary>
    /// 墙面KNQFSACTCC
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.墙面, "KNQFSACTCC")]
    public class QiangQunKnqfsactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
    }
}
