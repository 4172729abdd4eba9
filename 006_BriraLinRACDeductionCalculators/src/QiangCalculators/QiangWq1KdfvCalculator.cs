using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KdfvCalculator

    /// <summary>
    /// QiangWq1KdfvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KDFV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KdfvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
