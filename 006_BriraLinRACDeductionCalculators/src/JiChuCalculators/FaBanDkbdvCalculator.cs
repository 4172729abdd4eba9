using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 地管沟 - 沟保底体积
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "DKBDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanDkbdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
