using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 孔外侧风口方形铁皮风筒板 扣除风口中心线圆圈符号
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQFSKQDVE")]
    public class QiangQunKwqfskqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    { 
    }
}
