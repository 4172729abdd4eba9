using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KtgvCalculator

    /// <summary>
    /// QiangWq1KtgvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KtgvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
