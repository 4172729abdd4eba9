using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using Geom = BriraLin.RAC.Geometry;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 【强腻】扣除【腻子可装饰<b>外墙定位</b>长度-扣减<strong>窗帘盒</strong>】扣减计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IDeductionCalculator), ComponentType.QiangMian, "KWWBYCDJSC")]
    public class QiangMiankwwbycdjscCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
