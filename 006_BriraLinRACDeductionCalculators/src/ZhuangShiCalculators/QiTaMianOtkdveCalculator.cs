using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    /// <summary>
    /// 其他面OTKDVE
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.其他面, "OTKDVE")]
    public class QiTaMianOtkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
    }
}
