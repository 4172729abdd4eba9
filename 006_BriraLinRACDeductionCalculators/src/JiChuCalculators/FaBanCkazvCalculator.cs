using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 电缆并口垫层体积 非放坡系数计
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanCkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
