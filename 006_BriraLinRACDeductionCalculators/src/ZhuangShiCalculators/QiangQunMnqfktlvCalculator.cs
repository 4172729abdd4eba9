using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 门窗开口幕墙（投影面积）
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNQFK, "MNQFKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunMnqfktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
