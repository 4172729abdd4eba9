using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 孔外侧风口方形铁皮风筒板扣除盖板（盖板扣除金属板的展开面积）
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQFSKJCBS")]
    public class QiangQunKwqfskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

    }
}
