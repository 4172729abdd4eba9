using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 墙 外墙 防止渗漏处理
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WWWAFZHG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWwwafzhgCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
