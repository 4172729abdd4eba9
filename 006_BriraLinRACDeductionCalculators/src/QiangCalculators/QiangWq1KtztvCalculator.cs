using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KtztvCalculator

    /// <summary>
    /// QiangWq1KtztvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KTZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KtztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }

    #endregion
}
