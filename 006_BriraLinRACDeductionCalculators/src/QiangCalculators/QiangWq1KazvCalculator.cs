using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KazvCalculator

    /// <summary>
    /// QiangWq1KazvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    #endregion
}
