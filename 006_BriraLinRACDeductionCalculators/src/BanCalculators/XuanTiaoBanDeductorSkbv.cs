using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 内孔表面积 - 柱饰面引住
    /// 在本构件或“SKZ”构件计算基础上，满足计量规则D.1.2.1第7条要求，在扣除与本构体量重合部分的筒面积以及本构件被扣减筒抹灰面积或门窗飘窗洞口面积基础上，并不再扣除踢脚面积。注：与本构件体量重合但埋深更深的筒面积不扣除
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QT, "SKBV")]
    public class XuanTiaoBanDeductorSkbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
