using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KztvCalculator

    /// <summary>
    /// QiangWq1KztvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }

    #endregion
}
