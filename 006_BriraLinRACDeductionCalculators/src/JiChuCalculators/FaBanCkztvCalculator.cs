using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 人（手）孔井砌体体积 - 非放坡系数计
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanCkztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
