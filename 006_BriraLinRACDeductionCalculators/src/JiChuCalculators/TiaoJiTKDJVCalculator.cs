using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 根据当前构件获取工程量
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.JC_CLASS, "TKDJV")]
    public class TiaoJiTKDJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
