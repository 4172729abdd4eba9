using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    /// <summary>
    /// 墙面KNQFSKGLV
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.墙面, "KNQFSKGLV")]
    public class QiangQunKnqfskglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
    }
}
