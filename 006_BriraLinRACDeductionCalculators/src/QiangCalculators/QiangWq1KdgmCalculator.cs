using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KdgmCalculator

    /// <summary>
    /// QiangWq1KdgmCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KDGM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KdgmCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
