using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 非预制部分板扣减计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SABDSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSabdscCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
