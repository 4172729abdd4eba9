using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 构件扣减计算
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.DianCeng, "DCKDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DianCengDeductorDckdjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
