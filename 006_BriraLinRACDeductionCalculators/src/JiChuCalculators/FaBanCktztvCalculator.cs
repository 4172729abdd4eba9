using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 电缆井口砌筑体体积 非放坡系数计
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKTZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanCktztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
