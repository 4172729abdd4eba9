using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils.LinqUnion;
using BriraLin.RAC.Core.DB.Property.ZhuangShi;
using BriraLin.RAC.Core.UnitDeclaration;
using BriraLin.RAC.DeductionCalculators.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 钢架板基层_扣除工程量
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQun, "QBKZTV")]
    public class QiangQunQbkztvCalculator : BaseDeductionCalculator
    {
    }
}
