using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KfkvCalculator

    /// <summary>
    /// QiangWq1KfkvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KFKV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KfkvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
