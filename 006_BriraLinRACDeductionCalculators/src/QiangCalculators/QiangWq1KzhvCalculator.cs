using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KzhvCalculator

    /// <summary>
    /// QiangWq1KzhvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KZHV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KzhvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
