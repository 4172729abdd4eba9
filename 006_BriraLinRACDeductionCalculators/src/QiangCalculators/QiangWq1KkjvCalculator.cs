using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KkjvCalculator

    /// <summary>
    /// QiangWq1KkjvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KKJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KkjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
