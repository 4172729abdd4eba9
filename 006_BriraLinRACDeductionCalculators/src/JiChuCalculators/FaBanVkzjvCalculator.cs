using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 筏板VKZJV算量计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"VKZJV")]
    public class FaBanVkzjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
