using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 筏板VKXZJVX算量计算器
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.FaBan,"VKXZJVX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanVkxzjvxCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
