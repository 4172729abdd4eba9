using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    /// <summary>
    /// 墙裙墙面一次成型粉刷扣除工程量计算 
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQun, "MWQBYCDJSC")]
    public class QiangQunMwqbycdjscCalculator : BaseDeductionCalculator {
    }
}
