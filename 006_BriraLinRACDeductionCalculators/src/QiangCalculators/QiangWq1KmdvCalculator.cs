using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KmdvCalculator

    /// <summary>
    /// QiangWq1KmdvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KMDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KmdvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
